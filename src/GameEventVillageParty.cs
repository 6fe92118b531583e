/*
 * Runs a village-party mission in which the player sends a monster, and the outcome depends on its
 * strength and equipment. ConfigureMessage builds the dialog in two phases: while m_fDurationLeft
 * is positive it offers monster selection, and afterwards it reports on the monster returned by
 * GetMonsterOnMission. HasMissionSucceed decides both the text shown and, in GiveReward, whether a
 * penalty follows. HasMonsterAvoidedSuspicion then picks between the two failure texts and the two
 * penalties.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;

public class GameEventVillageParty : GameEventSendMonster {
	public CraftList[] m_oRewardPool;
	public LocalizeEnum m_eRewardDescription;
	public LocalizeEnum m_eFailureSuspicionAvoidedText;
	public LocalizeEnum m_eFailureSuspicionUnavoidedText;
	public int m_fMinimumMonsterStrengthToSucceed;
	public ObjectOnMapType m_fObjectInPossesionToAvoidSuspicion;
	public int m_iSuspicionChange;
	public float m_fDurationBleedIfFail;
	public float m_fDamagePerHitIfFail;

	public GameEventVillageParty() : base() { }

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oData = base.ConfigureMessage(bLinkCallback);
		oData.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		List<EventChoice> oChoiceList = new List<EventChoice>();
		if (m_fDurationLeft > 0f) {
			oData.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);
			string sChooseText;
			// With one monster or none in the mansion, the chooser button shows the
			// not-enough-monsters text instead of a prompt or a monster name.
			if (Monster.GetNumberOfMonstersInMansion() > 1) {
				sChooseText = m_oMonsterChoosePanel.m_oChosenMonster == null
					? ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CHOOSE)
					: m_oMonsterChoosePanel.m_oChosenMonster.GetName();
			} else {
				sChooseText = ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERS);
			}
			oChoiceList.Add(new EventChoice(sChooseText, new EventActionOpenMonsterChooser(sChooseText, m_oMonsterChoosePanel, this)));
			oChoiceList.Add(new EventChoice(ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_NOT_INTERESTED), new EventActionNotInterested()));
			// The confirm choice is added only once the chooser panel holds a monster, so
			// confirming is offered only after a pick.
			if (m_oMonsterChoosePanel.m_oChosenMonster != null) {
				string sConfirmText = ScriptLocalization.GeTerm(LocalizeEnum.GAME_EVENT_SEND_MONSTER_CONFIRM);
				oChoiceList.Add(new EventChoice(sConfirmText, new EventActionSentMonsterOnMission(sConfirmText, this)));
			}
			oData.m_oChoiceList = oChoiceList;
		} else {
			if (HasMissionSucceed(GetMonsterOnMission())) {
				oData.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eSuccessTextDisplayed);
				string sRewardText = ScriptLocalization.GeTerm(m_eRewardDescription);
				// A reward is drawn again on every call, so rebuilding the message can offer a
				// different pool entry.
				oChoiceList.Add(new EventChoice(sRewardText, new EventActionResources(sRewardText, new CraftList(), GetRandomRewardFromPool(m_oRewardPool), EventActionResources.PositionDropIfNoDoor.ROAD_BORDER)));
				oData.m_oChoiceList = oChoiceList;
			} else {
				oData.m_sDescriptionDisplayed = HasMonsterAvoidedSuspicion(GetMonsterOnMission())
					? ScriptLocalization.GeTerm(m_eFailureSuspicionAvoidedText)
					: ScriptLocalization.GeTerm(m_eFailureSuspicionUnavoidedText);
			}
			// Both outcome messages end with a single OK button, and the failure branch adds no
			// choice of its own.
			oData.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		}
		return oData;
	}

	public CraftList GetRandomRewardFromPool(CraftList[] oRewardPool) {
		// The int overload of Random.Range excludes its upper bound, so indices 0 to Length-1 are
		// drawn; an empty pool gives Range(0,0) = 0 and the indexing throws.
		return oRewardPool[UnityEngine.Random.Range(0, oRewardPool.Length)];
	}

	public override void GiveReward(Monster oMonster) {
		// base.GiveReward runs for every outcome, before any penalty is applied.
		base.GiveReward(oMonster);
		// On failure, the avoid-suspicion equipment picks which penalty applies: bleeding
		// with it, suspicion change without it.
		if (!HasMissionSucceed(oMonster)) {
			if (!HasMonsterAvoidedSuspicion(oMonster))
				SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel += m_iSuspicionChange;
			else
				MakeMonsterBleed(oMonster, m_fDurationBleedIfFail, m_fDamagePerHitIfFail);
		}
	}

	public override bool HasMissionSucceed(Monster oMonster) {
		// Ties succeed: a strength of 5 against a threshold of 5 passes, while 4 fails.
		return oMonster.m_oCharacterCarac.m_oStrength.GetIntValue() >= m_fMinimumMonsterStrengthToSucceed;
	}

	public bool HasMonsterAvoidedSuspicion(Monster oMonster) {
		return oMonster.m_oCharacterEquipementSlots.HasEquipementOfType(m_fObjectInPossesionToAvoidSuspicion);
	}
}
