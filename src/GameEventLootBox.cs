/*
 * Sells bundles of loot boxes whose contents are rolled when the message is configured. Lists of
 * rare and common wearables come from EquipementManager. They are filled on Happen when both are
 * empty and refilled on ResumeEvent. Each bundle mixes guaranteed rare items with weighted common
 * wins, and its choice charges the cost, hands over the wins and plays a sound.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventLootBox : GameEventMessage
{
	[Serializable]
	public class BuyLootBoxChoice
	{
		public LocalizeEnum m_oChoiceTitle;

		public LocalizeEnum m_oTitleWhenOpen;

		public CraftList m_oCost;

		public int m_iNbBox;
	}

	public LocalizeEnum m_sDescriptionDisplayed;

	public LocalizeEnum m_sBuyDisplayed;

	public float m_fProbaCommonCraftListWin;

	public float m_fProbaCommonObjectWin;

	public List<BuyLootBoxChoice> m_oChoiceLootBoxBuyList;

	/// <summary>
	/// Every box whose 1-based position is a multiple of this value is rare; a value of 0 makes the
	/// modulo throw.
	/// </summary>
	public int m_iRareItemGuarenteeEveryNbBox = 3;

	public CraftList[] m_oCommonWin;

	[HideInInspector]
	public List<ObjectOnMapType> m_oListRareItem;

	[HideInInspector]
	public List<ObjectOnMapType> m_oListCommonItem;

	public override void Happen()
	{
		if (m_oListRareItem.Count == 0 && m_oListCommonItem.Count == 0)
		{
			Singleton<EquipementManager>.m_sInstance.GetWearableRareCommon(ref m_oListRareItem, ref m_oListCommonItem);
		}
		base.Happen();
	}

	public override void ResumeEvent()
	{
		// This refills without the emptiness check used in Happen, so the lists are rebuilt for an
		// event resumed after loading.
		Singleton<EquipementManager>.m_sInstance.GetWearableRareCommon(ref m_oListRareItem, ref m_oListCommonItem);
		base.ResumeEvent();
	}

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);
		List<EventChoice> oChoiceList = new List<EventChoice>();
		foreach (BuyLootBoxChoice oBuyChoice in m_oChoiceLootBoxBuyList)
		{
			string sTitle = ScriptLocalization.GeTerm(oBuyChoice.m_oChoiceTitle).Replace("[NB_BOX]", oBuyChoice.m_iNbBox.ToString());
			string sChoiceName = sTitle + "\n(" + oBuyChoice.m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST) + ")";
			List<CraftList> oWins = new List<CraftList>();
			for (int i = 0; i < oBuyChoice.m_iNbBox; i++)
			{
				// For 7 boxes with a rare every 3, boxes 3 and 6 are rare and are inserted at the
				// front, the sixth's ahead of the third's. The five common wins follow in order.
				if ((i + 1) % m_iRareItemGuarenteeEveryNbBox == 0)
				{
					oWins.Insert(0, PickupRareWin());
				}
				else
				{
					oWins.Add(PickupCommonWin());
				}
			}
			EventActionMultiple eventActionMultiple = new EventActionMultiple(null);
			eventActionMultiple.Add(new EventActionLootBox(ScriptLocalization.GeTerm(oBuyChoice.m_oTitleWhenOpen), oBuyChoice.m_oCost, oWins));
			eventActionMultiple.Add(new EventActionPlaySound(SoundName.LOOT_BOX_CHOOSE));
			oChoiceList.Add(new EventChoice(sChoiceName, eventActionMultiple));
		}
		oChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));
		messageBoxConfigEvent.m_oChoiceList = oChoiceList;
		messageBoxConfigEvent.m_bPause = true;
		messageBoxConfigEvent.m_bBackground = true;
		messageBoxConfigEvent.m_bDeactivateAllButton = true;
		return messageBoxConfigEvent;
	}

	public override void MessageRead()
	{
		base.MessageRead();
		EndEvent();
	}

	private CraftList PickupCommonWin()
	{
		CraftList craftList = new CraftList();
		float fTotalProba = m_fProbaCommonCraftListWin + m_fProbaCommonObjectWin;
		// This is a weighted roll. With weights 0.6 and 0.4, a roll of 0.5 takes a random
		// m_oCommonWin list, and a roll of 0.7 takes one random common item.
		float fRoll = fTotalProba * UnityEngine.Random.value;
		if (fRoll < m_fProbaCommonCraftListWin)
		{
			craftList.Add(m_oCommonWin[UnityEngine.Random.Range(0, m_oCommonWin.Length)]);
		}
		else
		{
			craftList.Add(m_oListCommonItem[UnityEngine.Random.Range(0, m_oListCommonItem.Count)], 1);
		}
		return craftList;
	}

	private CraftList PickupRareWin()
	{
		CraftList craftList = new CraftList();
		// Random.Range excludes the upper bound, so the index stays in range. An empty rare list
		// has no valid index, and indexing it throws.
		craftList.Add(m_oListRareItem[UnityEngine.Random.Range(0, m_oListRareItem.Count)], 1);
		return craftList;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
	}
}
