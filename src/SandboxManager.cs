using System.Collections.Generic;
using UnityEngine;

using Newtonsoft.Json.Linq;

/// <summary>
/// Sandbox mode. The main menu sets m_bIsActive before loading a game (achievements are off while
/// it is set); SandboxPanel edits m_oSandboxData. A new sandbox map is generated with its settings,
/// and every monster gets its loyalty bonus as mood, the way DifficultyManager applies difficulty.
/// </summary>
public class SandboxManager : Singleton<SandboxManager>
{
	public static bool m_bIsActive = false;

	public static SandboxData m_oSandboxData = new SandboxData();

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Back to the settings of a normal game.
	/// </summary>
	public void Reset()
	{
		m_oSandboxData = new SandboxData();
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Resets the sandbox mood of a monster, then, in sandbox mode, sends one bonus event per point
	/// of loyalty bonus, so applying it again does not stack.
	/// </summary>
	public void ApplySandbox(Character oCharacter)
	{
		if (oCharacter is Monster)
		{
			oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAND_BOX_RESET);

			if (m_bIsActive)
			{
				int iLoyaltyBonus = m_oSandboxData.m_iSandboxLoyaltyBonus;
				for (int i = 0; i < Mathf.Abs(iLoyaltyBonus); ++i)
				{
					if (iLoyaltyBonus < 0) oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAND_BOX_MALUS);
					else oCharacter.m_oCharacterMoodManager.OnEvent(MoodEventType.MOOD_SAND_BOX_BONUS);
				}
			}
		}
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// In sandbox mode, before a new map is generated: the map size, fog of war and resource
	/// multipliers go to MapManager, the spider nests and starting items to the map generator, the
	/// scenario and event settings to GameEventManager. Outside sandbox mode nothing changes.
	/// </summary>
	public void ApplySandboxMapSettings()
	{
		if (!m_bIsActive)
		{
			return;
		}

		MapManager oMapManager = MapManager.m_sMapManager;
		oMapManager.m_iRandomMapWitdth = m_oSandboxData.m_iMapWidth;
		oMapManager.m_iRandomMapHeight = m_oSandboxData.m_iMapHeight;
		oMapManager.m_bFogOfWar = m_oSandboxData.m_bFogOfWar;
		oMapManager.m_fGoldMultiplier = m_oSandboxData.m_fGoldMultiplier;
		oMapManager.m_fMetalMultiplier = m_oSandboxData.m_fMetalMultiplier;
		oMapManager.m_fTreeMultiplier = m_oSandboxData.m_fTreeMultiplier;

		MapGeneratorRandom oMapGenerator = oMapManager.m_oMapGenerator as MapGeneratorRandom;
		if (oMapGenerator != null)
		{
			oMapGenerator.m_iSpider = m_oSandboxData.m_iSpiderAmount;
			m_oSandboxData.m_oCraftListStart.CopyCostTo(oMapGenerator.m_oCraftListStart);
		}

		GameEventManager oGameEventManager = Singleton<GameEventManager>.m_sInstance;
		if (oGameEventManager != null)
		{
			oGameEventManager.m_bHunterAttack = m_oSandboxData.m_bHunterAttack;
			oGameEventManager.m_bBadEvent = m_oSandboxData.m_bBadEvent;
			oGameEventManager.m_iAdditionalHunterAttackNbDays = m_oSandboxData.m_iAdditionalHunterAttackNbDays;
			oGameEventManager.m_iAdditionalBadEventNbDays = m_oSandboxData.m_iAdditionalBadEventNbDays;
			oGameEventManager.SetScenarioConfig(m_oSandboxData.m_eScenarioConfigType);
		}
	}

	// ---------------------------------------------------------------------------------------------
	public void AddData(JObject oData)
	{
		JObject oSandbox = new JObject();
		oSandbox["m_bIsActive"] = m_bIsActive;
		oSandbox["m_iMapWidth"] = m_oSandboxData.m_iMapWidth;
		oSandbox["m_iMapHeight"] = m_oSandboxData.m_iMapHeight;
		oSandbox["m_fGoldMultiplier"] = m_oSandboxData.m_fGoldMultiplier;
		oSandbox["m_fMetalMultiplier"] = m_oSandboxData.m_fMetalMultiplier;
		oSandbox["m_fTreeMultiplier"] = m_oSandboxData.m_fTreeMultiplier;
		oSandbox["m_iSpiderAmount"] = m_oSandboxData.m_iSpiderAmount;
		oSandbox["m_eScenarioConfigType"] = JToken.FromObject(m_oSandboxData.m_eScenarioConfigType);
		oSandbox["m_bHunterAttack"] = m_oSandboxData.m_bHunterAttack;
		oSandbox["m_bBadEvent"] = m_oSandboxData.m_bBadEvent;
		oSandbox["m_iAdditionalHunterAttackNbDays"] = m_oSandboxData.m_iAdditionalHunterAttackNbDays;
		oSandbox["m_iAdditionalBadEventNbDays"] = m_oSandboxData.m_iAdditionalBadEventNbDays;
		oSandbox["m_iSandboxLoyaltyBonus"] = m_oSandboxData.m_iSandboxLoyaltyBonus;
		oSandbox["m_bFogOfWar"] = m_oSandboxData.m_bFogOfWar;

		JArray oCraftListStart = new JArray();
		foreach (KeyValuePair<ObjectOnMapType, int> oPair in m_oSandboxData.m_oCraftListStart.m_oObjectOnMapTypeValueList)
		{
			JObject oItem = new JObject();
			oItem["Type"] = JToken.FromObject(oPair.Key);
			oItem["Quantity"] = oPair.Value;
			oCraftListStart.Add(oItem);
		}
		oSandbox["m_oCraftListStart"] = oCraftListStart;

		oData["Sandbox"] = oSandbox;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A save without sandbox data (older, or not sandbox) leaves the mode as the menu set it.
	/// Monsters loaded before this get the loaded loyalty bonus again.
	/// </summary>
	public void GetData(JObject oData)
	{
		JToken oToken;
		if (!oData.TryGetValue("Sandbox", out oToken))
		{
			return;
		}
		JObject oSandbox = oToken as JObject;

		SandboxData oSandboxData = new SandboxData();
		oSandbox.GetDataVerif("m_bIsActive", ref m_bIsActive);
		oSandbox.GetDataVerif("m_iMapWidth", ref oSandboxData.m_iMapWidth);
		oSandbox.GetDataVerif("m_iMapHeight", ref oSandboxData.m_iMapHeight);
		oSandbox.GetDataVerif("m_fGoldMultiplier", ref oSandboxData.m_fGoldMultiplier);
		oSandbox.GetDataVerif("m_fMetalMultiplier", ref oSandboxData.m_fMetalMultiplier);
		oSandbox.GetDataVerif("m_fTreeMultiplier", ref oSandboxData.m_fTreeMultiplier);
		oSandbox.GetDataVerif("m_iSpiderAmount", ref oSandboxData.m_iSpiderAmount);
		oSandbox.GetDataVerif("m_eScenarioConfigType", ref oSandboxData.m_eScenarioConfigType);
		oSandbox.GetDataVerif("m_bHunterAttack", ref oSandboxData.m_bHunterAttack);
		oSandbox.GetDataVerif("m_bBadEvent", ref oSandboxData.m_bBadEvent);
		oSandbox.GetDataVerif("m_iAdditionalHunterAttackNbDays", ref oSandboxData.m_iAdditionalHunterAttackNbDays);
		oSandbox.GetDataVerif("m_iAdditionalBadEventNbDays", ref oSandboxData.m_iAdditionalBadEventNbDays);
		oSandbox.GetDataVerif("m_iSandboxLoyaltyBonus", ref oSandboxData.m_iSandboxLoyaltyBonus);
		oSandbox.GetDataVerif("m_bFogOfWar", ref oSandboxData.m_bFogOfWar);

		if (oSandbox.TryGetValue("m_oCraftListStart", out oToken))
		{
			foreach (JToken oItem in (JArray)oToken)
			{
				oSandboxData.m_oCraftListStart.Add(oItem["Type"].ToObject<ObjectOnMapType>(), oItem["Quantity"].ToObject<int>());
			}
		}

		m_oSandboxData = oSandboxData;

		foreach (Character oCharacter in Character.m_oCharacterList)
		{
			ApplySandbox(oCharacter);
		}
	}
}
