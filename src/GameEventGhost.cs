/*
 * Plays one of several ghost sounds and asks the player which of four answers matches it. Happen
 * picks the sound index and MessageOpen plays that sound. The message offers replaying it, four
 * paid answers and declining, and reading the message ends the event.
 */
using System;
using System.Collections.Generic;

public class GameEventGhost : GameEventMessage
{
	public LocalizeEnum m_sDescriptionDisplayed;

	public LocalizeEnum m_sPlayGhostMessageDispalyed;

	public LocalizeEnum m_sGhostWrongAnswearDispalyed;

	public LocalizeEnum[] m_sGhostRightAnswearDispalyed;

	public LocalizeEnum[] m_sGhostOptionsDispalyed;

	public SoundName[] m_oGhostMessages;

	public CraftList[] m_oAnswearCosts;

	public CraftList m_oReward;

	/// <summary>
	/// Index picked in Happen; it selects both the sound to play and the one answer that counts as
	/// right.
	/// </summary>
	private int m_iRandomChoice;

	public override void Happen()
	{
		// Picked before base.Happen runs, so the index is already set for any base handling.
		m_iRandomChoice = UnityEngine.Random.Range(0, m_oGhostMessages.Length);
		base.Happen();
	}

	public override void MessageOpen()
	{
		base.MessageOpen();
		SoundManager.m_sSoundManager.PlayGameSound(m_oGhostMessages[m_iRandomChoice], MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.transform.position);
	}

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed);
		List<EventChoice> list = new List<EventChoice>();
		list.Add(new EventChoice(ScriptLocalization.GeTerm(m_sPlayGhostMessageDispalyed), new EventActionPlaySound(m_oGhostMessages[m_iRandomChoice])));
		// Answers map to indices 0 to 3, so the option and cost arrays each need at least four
		// entries. Every answer charges its cost, and only the one whose index equals
		// m_iRandomChoice returns m_oReward.
		list.Add(new EventChoice(ScriptLocalization.GeTerm(m_sGhostOptionsDispalyed[0]), new EventActionResources(GetGhostResponse(0), m_oAnswearCosts[0], GetGhostReward(0))));
		list.Add(new EventChoice(ScriptLocalization.GeTerm(m_sGhostOptionsDispalyed[1]), new EventActionResources(GetGhostResponse(1), m_oAnswearCosts[1], GetGhostReward(1))));
		list.Add(new EventChoice(ScriptLocalization.GeTerm(m_sGhostOptionsDispalyed[2]), new EventActionResources(GetGhostResponse(2), m_oAnswearCosts[2], GetGhostReward(2))));
		list.Add(new EventChoice(ScriptLocalization.GeTerm(m_sGhostOptionsDispalyed[3]), new EventActionResources(GetGhostResponse(3), m_oAnswearCosts[3], GetGhostReward(3))));
		list.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));
		messageBoxConfigEvent.m_oChoiceList = list;
		messageBoxConfigEvent.m_bBackground = true;
		messageBoxConfigEvent.m_bDeactivateAllButton = true;
		messageBoxConfigEvent.m_bPause = true;
		return messageBoxConfigEvent;
	}

	private string GetGhostResponse(int iChoice)
	{
		// For example, with m_iRandomChoice at 2, answer 2 shows its own right-answer text and the
		// other three share m_sGhostWrongAnswearDispalyed.
		if (iChoice == m_iRandomChoice)
		{
			return ScriptLocalization.GeTerm(m_sGhostRightAnswearDispalyed[iChoice]);
		}
		return ScriptLocalization.GeTerm(m_sGhostWrongAnswearDispalyed);
	}

	private CraftList GetGhostReward(int iChoice)
	{
		if (iChoice == m_iRandomChoice)
		{
			return m_oReward;
		}
		// A wrong answer gains an empty CraftList, so only its cost applies.
		return new CraftList();
	}

	public override void MessageRead()
	{
		base.MessageRead();
		EndEvent();
	}
}
