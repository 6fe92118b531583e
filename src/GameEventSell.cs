/*
 * Offers the player trades, each turning a cost CraftList into a produced CraftList, plus a
 * decline option, in a pausing message box. ConfigureMessage builds one EventChoice per entry of
 * m_oChoiceSellList, each backed by an EventActionResources carrying that entry's result text,
 * cost and produce. Reading the message ends the event at once, so no countdown or extra saved
 * state is kept.
 */
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using UnityEngine;

/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
public class GameEventSell : GameEventMessage {

	/// <summary>
	/// Caption
	/// </summary>
	public LocalizeEnum m_sDescriptionDisplayed;

	/// <summary>
	/// One trade set up in the inspector; m_oCost is written with FORCE_COST and m_oProduce with
	/// FORCE_GAIN in the choice label.
	/// </summary>
	[System.Serializable]
	public class SellChoice {
		public LocalizeEnum m_oChoiceTitle;
		public LocalizeEnum m_oChoiceResult;
		public CraftList m_oCost;
		public CraftList m_oProduce;
	}

	public List<SellChoice> m_oChoiceSellList;

	public override void Happen() {
		base.Happen();
	}

	public override void ResumeEvent() {
		base.ResumeEvent();
	}

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);

		List<EventChoice> oEventChoiceList = new List<EventChoice>();
		// Choices appear in list order, and the not-interested choice is added after them, so it
		// is last.
		foreach(SellChoice oSellChoice in m_oChoiceSellList) {
			string sDesc = ScriptLocalization.GeTerm(oSellChoice.m_oChoiceTitle);
			sDesc += "\n(" + oSellChoice.m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST) + "  =>  " + oSellChoice.m_oProduce.ToText(CraftList.CraftTextSign.FORCE_GAIN) + ")";
			oEventChoiceList.Add(new EventChoice(sDesc, new EventActionResources(ScriptLocalization.GeTerm(oSellChoice.m_oChoiceResult), oSellChoice.m_oCost, oSellChoice.m_oProduce)));
		}

		//Abort this event
		oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));

		oResult.m_bPause = true;
		oResult.m_bBackground = true;

		oResult.m_oChoiceList = oEventChoiceList;

		return oResult;
	}

	//The moment when user see it
	public override void MessageRead() {
		base.MessageRead();
		// EndEvent runs right after the base call, so the event closes as soon as the message is
		// read.
		EndEvent();
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
	}
}
