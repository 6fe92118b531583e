/*
 * Offers bundles of rotten corpses for purchase, one bundle per entry of m_oChoiceBuyList, plus
 * answering later or declining. Reading the message ends the event.
 */
using System;
using System.Collections.Generic;

public class GameEventHearseSells : GameEventMessage
{
	[Serializable]
	public class BuyChoiceHearse
	{
		public LocalizeEnum m_oChoiceTitle;

		public LocalizeEnum m_oChoiceDoneDesc;

		public int m_iNbRottenCorpse;

		public CraftList m_oCost;
	}

	public LocalizeEnum m_sDescriptionDisplayed;

	public List<BuyChoiceHearse> m_oChoiceBuyList;

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);
		List<EventChoice> list = new List<EventChoice>();
		foreach (BuyChoiceHearse item in m_oChoiceBuyList)
		{
			// Each label replaces [NB_CORPSE] with the bundle's count, so a count of 3 shows 3,
			// and adds the cost on a second line. The count is passed to EventActionHearse twice,
			// as both of its last two arguments.
			list.Add(new EventChoice(ScriptLocalization.GeTerm(item.m_oChoiceTitle).Replace("[NB_CORPSE]", item.m_iNbRottenCorpse.ToString()) + "\n(" + item.m_oCost.ToText(CraftList.CraftTextSign.FORCE_COST) + ")", new EventActionHearse(ScriptLocalization.GeTerm(item.m_oChoiceDoneDesc), item.m_oCost, item.m_iNbRottenCorpse, item.m_iNbRottenCorpse)));
		}
		// With an empty bundle list, only the later and not-interested choices remain.
		list.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_ANSWER_LATER), new EventActionLater()));
		list.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));
		messageBoxConfigEvent.m_oChoiceList = list;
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
}
