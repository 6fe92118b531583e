using Newtonsoft.Json.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// This is each event displayed to the player for events based on player behaviour (increase surveillance, reach limit...)
/// </summary>
public class GameEventSales : GameEventMessage {

	/// <summary>
	/// Caption
	/// </summary>
	public LocalizeEnum m_eDescriptionDisplayed;

	/// <summary>
	/// How many day of shopping purcentage
	/// </summary>
	public float m_fDurationDays;

	/// <summary>
	/// Shop reduction [-1,..[
	/// </summary>
	public float m_fItemsDiscountPurcentage;	// -1 : 100%off , 0 : 0% off
	/// <summary>
	/// Countdown in in-game seconds, derived from m_fDurationDays when the event happens and
	/// restored from saves.
	/// </summary>
	private float m_fDurationLeft;

	public override void Happen() {
		base.Happen();
		m_fDurationLeft = DayNight.DayToInGameSecond(m_fDurationDays);
		SetDisounts();

		StartCoroutine(ProgressEvent());
	}

	public override void MessageRead() {
		base.MessageRead();
		GameUserAlert.m_sInstance.AlertEvent(m_fDurationLeft, ConfigureMessage(false));
	}

	/// <summary>
	/// Reduce item price on shop by percentage
	/// </summary>
	private void SetDisounts() {
		// The shop holds one discount value, so a second sale overwrites the first and ending
		// either resets it to 0.
		ShopManager.m_sInstance.m_fItemDiscount = m_fItemsDiscountPurcentage;
	}

	/// <summary>
	/// Configure the message box
	/// </summary>
	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback) {
		EventMessageBox.MessageBoxConfigEvent oResult = base.ConfigureMessage(bLinkCallback);

		oResult.m_sTitleDisplayed = ScriptLocalization.GeTerm(m_sTitleDisplayed);
		// The discount is stored as a negative value, so its sign is flipped for display; -0.3
		// shows as a 30% reduction.
		oResult.m_sDescriptionDisplayed = ScriptLocalization.GeTerm(m_eDescriptionDisplayed)
			.Replace("[PERCENTAGE_REDUCE]", MonoExt.GetTextPercentage(-m_fItemsDiscountPurcentage))
			.Replace("[DURATION]", Mathf.RoundToInt(m_fDurationDays).ToString());
		oResult.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;

		oResult.m_bBackground = true;
		oResult.m_bDeactivateAllButton = true;
		oResult.m_bPause = true;

		return oResult;
	}

	public IEnumerator ProgressEvent() {
		while(m_fDurationLeft > 0) {
			m_fDurationLeft -= Time.deltaTime;
			yield return null;
		}

		EndEvent();
	}

	/// <summary>
	/// The discount is not saved, so it is applied again from the serialized field when the event
	/// resumes.
	/// </summary>
	public override void ResumeEvent() {
		base.ResumeEvent();
		SetDisounts();
		StartCoroutine(ProgressEvent());
	}

	public override void EndEvent() {
		base.EndEvent();
		ShopManager.m_sInstance.m_fItemDiscount = 0;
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
