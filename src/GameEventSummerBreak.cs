/*
 * Sets AdvertisingManager's m_bVictimsOnVacation flag for m_fDurationDays in-game days, then
 * clears it. Happen converts days to in-game seconds and starts ProgressEvent, which subtracts the
 * frame time each frame and calls EndEvent at zero. The remaining time is saved, and ResumeEvent
 * sets the flag again and restarts the countdown from it.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
public class GameEventSummerBreak : GameEventMessage {

	/// <summary>
	/// Duration of the event
	/// </summary>
	public float m_fDurationDays;
	/// <summary>
	/// Remaining in-game seconds; the only value this class adds to the saved data.
	/// </summary>
	private float m_fDurationLeft;

	/// <summary>
	/// Localize some contextual advise for the player
	/// </summary>
	public LocalizeEnum m_eDescriptionDisplayed;

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);
		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed);
		oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		oResult.m_bBackground = true;
		oResult.m_bDeactivateAllButton = true;

		oResult.m_bPause = true;

		return oResult;
	}

	public override void Happen() {
		m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationDays);

		AdvertisingManager.m_sInstance.m_bVictimsOnVacation = true;
		base.Happen();
		// With a duration of zero or less the loop is skipped and EndEvent runs inside this call.
		StartCoroutine(ProgressEvent());
	}

	public IEnumerator ProgressEvent() {
		while(m_fDurationLeft > 0) {
			m_fDurationLeft -= Time.deltaTime;
			yield return null;
		}

		EndEvent();
	}

	public override void ResumeEvent() {
		base.ResumeEvent();
		// The flag lives on AdvertisingManager and this class does not save it, so it is set again
		// on resume.
		AdvertisingManager.m_sInstance.m_bVictimsOnVacation = true;
		StartCoroutine(ProgressEvent());
	}

	public override void EndEvent() {
		base.EndEvent();

		AdvertisingManager.m_sInstance.m_bVictimsOnVacation = false;
	}

	public override void MessageRead() {
		base.MessageRead();
		// Passes the time left with the message so GameUserAlert can show it.
		GameUserAlert.m_sInstance.AlertEvent(m_fDurationLeft, ConfigureMessage(false));
	}

	public override void AddData(JObject oData) {
		base.AddData(oData);
		oData["m_fDurationLeft"] = m_fDurationLeft;
	}

	public override void GetData(JObject oData) {
		base.GetData(oData);
		oData.GetDataVerif("m_fDurationLeft", ref m_fDurationLeft);
	}
}
