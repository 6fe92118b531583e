/*
 * Specializes the send-monster mission: after the countdown, success depends on the chosen
 * monster's mind value and, on failure, its walking speed decides whether it dodged a trap. While
 * time remains ConfigureMessage offers the same sending choices as the base; afterwards it shows
 * success with a random reward from m_oRewardPool, or one of two failure texts. GiveReward, called
 * when the monster returns, makes it bleed only when it both failed and did not avoid the trap.
 */
using UnityEngine;

public class GameEventTombRider : GameEventSendMonster {

	/// <summary>
	/// Needs at least one entry, since GetRandomRewardFromPool indexes into it; a new entry is
	/// drawn each time the end message is built.
	/// </summary>
	public CraftList[] m_oRewardPool;

	public LocalizeEnum m_eRewardDescription;

	public LocalizeEnum m_eFailureTrapAvoidedText;
	public LocalizeEnum m_eFailureTrapUnavoidedText;

	/// <summary>
	/// Minimum mind value of monster needed to complete event
	/// </summary>
	public int m_fMinimumMonsterMindToSucceed;

	/// <summary>
	/// If a monster is faster than this value he can avoid the trap
	/// </summary>
	public float m_fMinimumMonsterWalkingSpeedToAvoidTrap;

	/// <summary>
	/// If monster failed mission this event will make him bleed
	/// </summary>
	public float m_fDurationBleedIfFail;
	public float m_fDamagePerHitIfFail;		// Percentage of life reduction every second, ex:0.2f = 1 second == -20%

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);

		System.Collections.Generic.List<EventChoice> oEventChoiceList = new System.Collections.Generic.List<EventChoice>();
		// Time above zero means the offer or mission is still running; zero or less means the
		// countdown has ended.
		if(m_fDurationLeft > 0) {
			oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);
			string sDesc;

			// Picking a monster needs more than one in the mansion; otherwise the chooser button
			// shows the not-enough text.
			if(Monster.GetNumberOfMonstersInMansion() > 1) {
				sDesc = m_oMonsterChoosePanel.m_oChosenMonster == null ? ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CHOOSE) : m_oMonsterChoosePanel.m_oChosenMonster.GetName();
			} else {
				sDesc = ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERS);
			}

			oEventChoiceList.Add(new EventChoice(sDesc, new EventActionOpenMonsterChooser(sDesc, m_oMonsterChoosePanel, this)));

			//Abort this event
			oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));

			if(m_oMonsterChoosePanel.m_oChosenMonster != null) {
				oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM), new EventActionSentMonsterOnMission(
					ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM),
					this)));
			}

			oResult.m_oChoiceList = oEventChoiceList;
		} else {
			if(HasMissionSucceed(GetMonsterOnMission())) {
				oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eSuccessTextDisplayed);
				// The reward has an empty cost and passes the ROAD_BORDER drop option for maps
				// without a door.
				oEventChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(m_eRewardDescription), new EventActionResources(ScriptLocalization.GeTerm(m_eRewardDescription), new CraftList(), GetRandomRewardFromPool(m_oRewardPool), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
				oResult.m_oChoiceList = oEventChoiceList;
			} else {
				if(HasMonsterAvoidedTrap(GetMonsterOnMission())) {
					oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eFailureTrapAvoidedText);
				} else {
					oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eFailureTrapUnavoidedText);
				}
			}

			// Once ended, only an OK button is set; on failure no choice list is added.
			oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		}

		return oResult;
	}

	public CraftList GetRandomRewardFromPool(CraftList[] oRewardPool) {
		// Integer Random.Range excludes the maximum, so with 3 rewards the index is 0, 1 or 2.
		return oRewardPool[Random.Range(0, oRewardPool.Length)];
	}

	public override void GiveReward(Monster oMonster) {
		base.GiveReward(oMonster);

		// Example: mind below the minimum and speed below the threshold gives bleeding for
		// m_fDurationBleedIfFail; a failed but fast monster returns unhurt.
		if(!HasMissionSucceed(oMonster) && !HasMonsterAvoidedTrap(oMonster)) {
			MakeMonsterBleed(oMonster, m_fDurationBleedIfFail, m_fDamagePerHitIfFail);
		}
	}

	public override bool HasMissionSucceed(Monster oMonster) {
		// Inclusive: with a minimum of 5, mind 5 succeeds and mind 4 fails.
		return oMonster.m_oCharacterCarac.m_oMind.GetIntValue() >= m_fMinimumMonsterMindToSucceed;
	}

	public bool HasMonsterAvoidedTrap(Monster oMonster) {
		Debug.Log("Monster trap avoid " + oMonster.m_oCharacterCarac.m_fWalkingSpeed.GetFloatValue() + " form " + m_fMinimumMonsterWalkingSpeedToAvoidTrap);
		// Inclusive too: a speed equal to the threshold avoids the trap.
		return oMonster.m_oCharacterCarac.m_fWalkingSpeed.GetFloatValue() >= m_fMinimumMonsterWalkingSpeedToAvoidTrap;
	}
}
