using Newtonsoft.Json.Linq;
using System.Collections.Generic;

/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
public class GameEventSuspicion : GameEventMessage {

	/// <summary>
	/// Caption
	/// </summary>
	public LocalizeEnum m_sDescriptionDisplayed;

	/// <summary>
	/// One answer to the suspicion question: its cost and the change in suspicion it brings.
	/// </summary>
	[System.Serializable]
	public class BuyChoiceHearse {
		/// <summary>
		/// Text for decision
		/// </summary>
		public LocalizeEnum m_oChoiceTitle;
		/// <summary>
		/// Feedback text after customer vote
		/// </summary>
		public LocalizeEnum m_oChoiceDoneDesc;
		/// <summary>
		/// Increase or decrease player suspicion
		/// </summary>
		public int m_iNbSuspicion;
		/// <summary>
		/// bill for crafting and buying actions
		/// </summary>
		public CraftList m_oCost;
	}

	public List<BuyChoiceHearse> m_oChoiceBuyList;

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);

		List<EventChoice> oEventChoiceList = new List<EventChoice>();

		foreach(BuyChoiceHearse oBuyChoice in m_oChoiceBuyList) {
			// The suspicion change is shown with a sign; 2 shows as +2 and -3 as -3.
			oEventChoiceList.Add(new EventChoice(string.Format("{0} ({1} {2} {3})",
				ScriptLocalization.GeTerm(oBuyChoice.m_oChoiceTitle),
				oBuyChoice.m_iNbSuspicion.ToString("+0;-#"),
				ScriptLocalization.GUI_FEED_BACK_SUSPICION,
				oBuyChoice.m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST)), new EventActionSuspicion(ScriptLocalization.GeTerm(oBuyChoice.m_oChoiceDoneDesc), oBuyChoice.m_oCost, oBuyChoice.m_iNbSuspicion)));
		}

		// Besides the answers, the player may postpone or decline.
		oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_ANSWER_LATER), new EventActionLater()));
		oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));

		oResult.m_oChoiceList = oEventChoiceList;

		oResult.m_bBackground = true;
		oResult.m_bDeactivateAllButton = true;
		oResult.m_bPause = true;

		return oResult;
	}

	/// <summary>
	/// The event ends once seen; the choice itself runs through the popup actions.
	/// </summary>
	public override void MessageRead() {
		base.MessageRead();
		EndEvent();
	}
}
