/*
 * Runs a send-a-monster mission whose message has two stages, chosen by m_fDurationLeft. While
 * time is left, it offers choosing a monster, declining and, once a monster is chosen, confirming.
 * After the mission, success depends on the monster's strength. Success offers three rewards drawn
 * from pools, failure only shows text, and GiveReward makes a failed monster bleed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class GameEventColonelSkeletonHard : GameEventSendMonster
{
	public CraftList[] m_oRewardPool1;

	public CraftList[] m_oRewardPool2;

	public CraftList[] m_oRewardPool3;

	public LocalizeEnum m_eRewardDescription1;

	public LocalizeEnum m_eRewardDescription2;

	public LocalizeEnum m_eRewardDescription3;

	/// <summary>
	/// This is an integer threshold; success needs the monster's integer strength to reach it.
	/// </summary>
	public int m_fMinimumMonsterStrengthToSucceed;

	public float m_fDurationBleedIfFail;

	public float m_fDamagePerHitIfFail;

	public LocalizeEnum m_eFailureTextDisplayed;

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		List<EventChoice> list = new List<EventChoice>();
		if (m_fDurationLeft > 0f)
		{
			messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);
			string arg;
			if (Monster.GetNumberOfMonstersInMansion() > 1)
			{
				// With more than one monster in the mansion, the chooser label shows the chosen
				// monster's name, or a prompt to choose while none is picked. Otherwise it shows a
				// not-enough-monsters text, and the chooser choice is still added.
				arg = ((m_oMonsterChoosePanel.m_oChosenMonster == null) ? ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CHOOSE) : m_oMonsterChoosePanel.m_oChosenMonster.GetName());
			}
			else
			{
				arg = ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERS);
			}
			list.Add(new EventChoice(arg, new EventActionOpenMonsterChooser(arg, m_oMonsterChoosePanel, this)));
			list.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));
			// The confirm choice only appears after a monster has been chosen in the panel.
			if (m_oMonsterChoosePanel.m_oChosenMonster != null)
			{
				list.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM), new EventActionSentMonsterOnMission(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM), this)));
			}
			messageBoxConfigEvent.m_oChoiceList = list;
		}
		else
		{
			UnityEngine.Debug.Log("afterMission ");
			messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GeTerm(LocalizeEnum.SKIP);
			if (HasMissionSucceed(GetMonsterOnMission()))
			{
				messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eSuccessTextDisplayed);
				// Each reward is drawn from its pool when the message is configured, so
				// configuring again can draw different rewards.
				list.Add(new EventChoice(ScriptLocalization.GeTerm(m_eRewardDescription1), new EventActionResources(ScriptLocalization.GeTerm(m_eRewardDescription1), new CraftList(), GetRandomRewardFromPool(m_oRewardPool1), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
				list.Add(new EventChoice(ScriptLocalization.GeTerm(m_eRewardDescription2), new EventActionResources(ScriptLocalization.GeTerm(m_eRewardDescription2), new CraftList(), GetRandomRewardFromPool(m_oRewardPool2), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
				list.Add(new EventChoice(ScriptLocalization.GeTerm(m_eRewardDescription3), new EventActionResources(ScriptLocalization.GeTerm(m_eRewardDescription3), new CraftList(), GetRandomRewardFromPool(m_oRewardPool3), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
				messageBoxConfigEvent.m_oChoiceList = list;
			}
			else
			{
				// A failure gets no reward choices, only the text and the OK button tag.
				messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eFailureTextDisplayed);
			}
			messageBoxConfigEvent.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		}
		return messageBoxConfigEvent;
	}

	public CraftList GetRandomRewardFromPool(CraftList[] oRewardPool)
	{
		// Random.Range with integers excludes the upper bound, so a pool of 4 yields an index from
		// 0 to 3. An empty pool has no valid index, and indexing it throws.
		return oRewardPool[UnityEngine.Random.Range(0, oRewardPool.Length)];
	}

	public override void GiveReward(Monster oMonster)
	{
		base.GiveReward(oMonster);
		if (!HasMissionSucceed(oMonster))
		{
			MakeMonsterBleed(oMonster, m_fDurationBleedIfFail, m_fDamagePerHitIfFail);
		}
	}

	public override bool HasMissionSucceed(Monster oMonster)
	{
		UnityEngine.Debug.Log("mision status " + oMonster.m_oCharacterCarac.m_oStrength.GetIntValue() + " >= " + m_fMinimumMonsterStrengthToSucceed + " = " + (oMonster.m_oCharacterCarac.m_oStrength.GetIntValue() >= m_fMinimumMonsterStrengthToSucceed));
		// For example, strength 12 against a threshold of 10 succeeds and 9 fails; equal values
		// succeed.
		return oMonster.m_oCharacterCarac.m_oStrength.GetIntValue() >= m_fMinimumMonsterStrengthToSucceed;
	}
}
