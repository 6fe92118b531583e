/*
 * Infects every active monster with a timed sickness and warns the player. Happen attaches a
 * CharacterModifierEffectSick to each monster in Monster.m_sMonsterActiveList and then ends the
 * event. MessageRead rebuilds the same pausing, OK-only message without a callback and hands it to
 * the user alert for the length of the sickness.
 */
using System;
using UnityEngine;
using Newtonsoft.Json;

[ExecuteInEditMode, JsonObject(MemberSerialization.OptOut)]
[RequireComponent(typeof(GameEventMessage))]
public class GameEventVirus : GameEventMessage {
	public LocalizeEnum m_sDescriptionDisplayed;

	public float m_fVirusContaminationDurationInHour = 48f;
	public float m_fMinTimeBeforeNewMonsterSeekHour = 1f;
	public float m_fMaxTimeBeforeNewMonsterSeekHour = 3f;
	public float m_fFoodLostPreThrowUp = 0.1f;
	float m_fVirusNextVictimTimeLeft;
	private System.Random m_oRandom = new System.Random();

	public GameEventVirus() : base() { }

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oData = base.ConfigureMessage(bLinkCallback);
		oData.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		// The [HOUR] token receives the raw hour count, for example "48" with the default
		// duration.
		oData.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_sDescriptionDisplayed).Replace("[HOUR]", m_fVirusContaminationDurationInHour.ToString());
		oData.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		oData.m_bBackground = true;
		oData.m_bDeactivateAllButton = true;
		oData.m_bPause = true;
		return oData;
	}

	public override void OnEnable() {
		base.OnEnable();
	}

	public override void Happen() {
		base.Happen();
		foreach(Monster oM in Monster.m_sMonsterActiveList) {
			// Each monster draws its own first timing, inclusive of both converted bounds, so
			// timings differ across infected monsters.
			float fNextTimeAttack = UnityEngine.Random.Range(DayNight.HourToInGameSecond(m_fMinTimeBeforeNewMonsterSeekHour), DayNight.HourToInGameSecond(m_fMaxTimeBeforeNewMonsterSeekHour));

			// This is the mean of the two converted bounds: with the defaults, the in-game seconds
			// of 1 hour and 3 hours averaged.
			float fAverageNextAttackTiming = ((DayNight.HourToInGameSecond(m_fMinTimeBeforeNewMonsterSeekHour) + DayNight.HourToInGameSecond(m_fMaxTimeBeforeNewMonsterSeekHour)) / 2f);

			CharacterModifierEffectSick oSickModifier = new CharacterModifierEffectSick(DayNight.HourToInGameSecond(m_fVirusContaminationDurationInHour)
																		,  fNextTimeAttack
																		, fAverageNextAttackTiming // The lower we set it to, the more extreme the variation can be
																		, m_fFoodLostPreThrowUp);
			oSickModifier.AddToCharacter(oM);
		}
		EndEvent();
	}

	public override void MessageRead() {
		base.MessageRead();
		EventMessageBox.MessageBoxConfigEvent oMessageData = ConfigureMessage(false);

		// The alert lasts as long as the sickness, since both are converted from the same hour
		// value.
		Singleton<GameUserAlert>.m_sInstance.AlertEvent(DayNight.HourToInGameSecond(m_fVirusContaminationDurationInHour), oMessageData);
	}
}
