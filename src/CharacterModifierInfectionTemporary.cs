/*
 * Infects a character. While the timer runs, its sprite fades toward an infection colour and a
 * transformation icon is shown; when the timer ends, a coroutine replaces it with a newly spawned
 * character of the target type. The new character takes the old one's name, its attack behaviour
 * and, optionally, its body and head sprites and trait changes. It is then hired into the team,
 * sent off to escape, or made to flee as a victim. All settings are saved and restored, with the
 * colour stored as four floats.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class CharacterModifierInfectionTemporary : CharacterModifierTemporary {
	
	public CharacterType m_eCharacterTrasnformInfectionType;
	public int m_iFxIndex;
	public Color m_oInfectionColor;
	public TraitsType m_oTraitsRemove = TraitsType.NO_TRAITS;	
	public TraitsType m_oTraitsAdded = TraitsType.NO_TRAITS;	
	public bool m_bKeepBody = false;
	public bool m_bKeepHead = false;
	public bool m_bHasInfectionColor = true;
	public bool m_bIfFreeAttackHunterAndVictim = true;

	public CharacterModifierInfectionTemporary() : base()
	{
	}
	
	public override void Update (float fDeltaTime)
	{
		base.Update(fDeltaTime);
	}
	
	public override void EndTimer()
	{
		base.EndTimer();
		
		// The coroutine runs on the infected character itself, which it deactivates only as its
		// final step.
		m_oCharacter.StartCoroutine( Transforming(m_oCharacter));
	}
	
	public override void AddModifier()
	{
		base.AddModifier();
		
		if (m_bHasInfectionColor)
			m_oCharacter.m_oSpriteColor.ColorAnimTo(m_oInfectionColor, m_fDuration);

		m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Transformation".GetSpriteRichText());
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();

		m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Transformation".GetSpriteRichText());
	}

	IEnumerator Transforming(Character oCharacter)
	{
		FXSystem.m_sFXSystem.StartFX(m_iFxIndex, oCharacter.transform.position);

		// The effect plays for 0.2 s before the replacement appears.
		yield return new WaitForSeconds(0.2f);
		
		GameObject oNewCharacterGameOBject = CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(
				m_eCharacterTrasnformInfectionType, oCharacter.transform.position, false);
		
		Character oNewCharacter = oNewCharacterGameOBject.GetComponent<Character>();
		
		// Behaviour is copied only when both the old and the new AI are AttackerAI.
		if (oNewCharacter.m_oCharaterAI is AttackerAI && oCharacter.m_oCharaterAI is AttackerAI)
		{
			((AttackerAI)(oNewCharacter.m_oCharaterAI)).SetBehave(
					((AttackerAI)(oCharacter.m_oCharaterAI)).m_eBehave);
		}
		
		if (oNewCharacter is Monster)
		{
			// With a free team slot the new monster is hired; otherwise it is released from
			// control, sent on a map-escape mission and, if the flag is set, switched to
			// attacking.
			if (TeamSlotManager.m_sInstance.HasFreeSlot())
			{
				MonsterAI oMonsterAI = (MonsterAI)oNewCharacter.m_oCharaterAI;
				oMonsterAI.Hire();
			}
			else 
			{
				oNewCharacter.m_oCharaterAI.ReleaseControl(false);
				
				oNewCharacter.m_oCharaterAI.m_oTaskPool.StartMission(typeof(TaskMissionEscapeMap), null);
				
				if (m_bIfFreeAttackHunterAndVictim)
					((AttackerAI)oNewCharacter.m_oCharaterAI).SetBehave(AttackerAI.Behave.NICE_MONSTER_ATTACKING);
			}
		}
		else 
		{
			// Any result that is not a Monster is cast to VictimAI, and the cast throws if its AI
			// is not one.
			VictimAI oVictimAi = (VictimAI) oNewCharacter.m_oCharaterAI;
			oVictimAi.Escape();
		}
		
		oNewCharacter.SetName(oCharacter.GetName());

		if (m_oTraitsRemove != TraitsType.NO_TRAITS)
			oNewCharacter.RemoveTraits(m_oTraitsRemove);

		if (m_oTraitsAdded != TraitsType.NO_TRAITS)
			oNewCharacter.AddTraits(m_oTraitsAdded);

		// Copying the default sprite index alone does not change the look until
		// UpdateBodyHeadSprite is called.
		if (m_bKeepBody)
		{
			oNewCharacter.m_oCharacterDisplay.m_iDefaultSpriteIndexBody =
					oCharacter.m_oCharacterDisplay.m_iDefaultSpriteIndexBody;
			
			oNewCharacter.m_oCharacterDisplay.UpdateBodyHeadSprite();
		}
		
		if (m_bKeepHead)
		{
			oNewCharacter.m_oCharacterDisplay.m_iDefaultSpriteIndexHead = 
					oCharacter.m_oCharacterDisplay.m_iDefaultSpriteIndexHead;
			
			oNewCharacter.m_oCharacterDisplay.UpdateBodyHeadSprite();
		}

		// Deactivating the original must come last, because Unity stops coroutines on an inactive
		// object and any later steps would be cut off.
		oCharacter.gameObject.SetActive(false);
	}

	public override void AddData(JObject oData)
	{
		// Type, effect, colour, the colour flag, traits, body, head and free-attack settings are saved.
		base.AddData(oData);
		oData["MonsterInfectionType"] = JToken.FromObject(m_eCharacterTrasnformInfectionType);
		oData["iFxIndex"] = JToken.FromObject(m_iFxIndex);
		
		oData["InfectionColorr"] = JToken.FromObject(m_oInfectionColor.r);
		oData["InfectionColorg"] = JToken.FromObject(m_oInfectionColor.g);
		oData["InfectionColorb"] = JToken.FromObject(m_oInfectionColor.b);
		oData["InfectionColora"] = JToken.FromObject(m_oInfectionColor.a);
		
		oData["m_bHasInfectionColor"] = JToken.FromObject(m_bHasInfectionColor);
		oData["m_oTraitsRemove"] = JToken.FromObject(m_oTraitsRemove);
		oData["m_oTraitsAdded"] = JToken.FromObject(m_oTraitsAdded);
		oData["m_bKeepBody"] = JToken.FromObject(m_bKeepBody);
		oData["m_bKeepHead"] = JToken.FromObject(m_bKeepHead);
		oData["m_bIfFreeAttackHunterAndVictim"] = JToken.FromObject(m_bIfFreeAttackHunterAndVictim);
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif<CharacterType>("MonsterInfectionType", ref m_eCharacterTrasnformInfectionType);
		oData.GetDataVerif<int>("iFxIndex", ref m_iFxIndex);
		
		// The colour is read back one component at a time into the struct field.
		oData.GetDataVerif<float>("InfectionColorr", ref m_oInfectionColor.r);
		oData.GetDataVerif<float>("InfectionColorg", ref m_oInfectionColor.g);
		oData.GetDataVerif<float>("InfectionColorb", ref m_oInfectionColor.b);
		oData.GetDataVerif<float>("InfectionColora", ref m_oInfectionColor.a);
		
		oData.GetDataVerif<bool>("m_bHasInfectionColor", ref m_bHasInfectionColor);
		oData.GetDataVerif<TraitsType>("m_oTraitsRemove", ref m_oTraitsRemove);
		oData.GetDataVerif<TraitsType>("m_oTraitsAdded", ref m_oTraitsAdded);
		oData.GetDataVerif<bool>("m_bKeepBody", ref m_bKeepBody);
		oData.GetDataVerif<bool>("m_bKeepHead", ref m_bKeepHead);
		oData.GetDataVerif<bool>("m_bIfFreeAttackHunterAndVictim", ref m_bIfFreeAttackHunterAndVictim);
    }	
}
