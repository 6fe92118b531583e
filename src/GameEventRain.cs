/*
 * Storm event. Happen sets the storm delay, duration and first lightning gap before the base
 * message logic runs. A coroutine then waits out the delay, starts the storm, triggers lightning
 * at random gaps, and ends the event when the rain time runs out. The message time limit equals
 * the storm delay, and reading the message, or letting it time out, passes the remaining delay to
 * the user alert.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventRain : GameEventMessage
{
	public float m_fRainingDurationHour = 24f;
	public float m_fDurationBeforeRainStartHour = 10f;
	public float m_fMinLightingDeltaTime = 2f;
	public float m_fMaxLightingDeltaTime = 3f;
	private float m_fDurationBeforeStart;
	private float m_fRainingDurationLeft;
	private float m_fTimeLeftBeforeNextLightingStrike;

	public override void Happen()
	{
		// Set before base.Happen, which reads m_fMessageTimeLimitDurationHour to start the message
		// countdown.
		m_fRainingDurationLeft = DayNight.HourToInGameSecond(m_fRainingDurationHour);
		// The gap between strikes is drawn between the min and max hours, converted to in-game
		// seconds.
		m_fTimeLeftBeforeNextLightingStrike = Random.Range(DayNight.HourToInGameSecond(m_fMinLightingDeltaTime), DayNight.HourToInGameSecond(m_fMaxLightingDeltaTime));
		m_fDurationBeforeStart = DayNight.HourToInGameSecond(m_fDurationBeforeRainStartHour);
		m_fMessageTimeLimitDurationHour = m_fDurationBeforeRainStartHour;
		base.Happen();
		StartCoroutine(Raining(true));
	}

	public override void EndEvent()
	{
		base.EndEvent();
		// Ending the event also stops the storm, whether the rain ran out or the event was ended
		// elsewhere.
		WeatherManager.m_sInstance.StopStorm();
	}

	public override void ResumeEvent()
	{
		base.ResumeEvent();
		// Loaded storms restart without the slow transition effect; the remaining times come from
		// GetData.
		StartCoroutine(Raining(false));
	}

	private IEnumerator Raining(bool bSlowTransitionFx)
	{
		while (m_fDurationBeforeStart > 0f)
		{
			m_fDurationBeforeStart -= Time.deltaTime;
			yield return null;
		}
		WeatherManager.m_sInstance.StartStorm(bSlowTransitionFx);
		while (m_fRainingDurationLeft > 0f)
		{
			m_fRainingDurationLeft -= Time.deltaTime;
			m_fTimeLeftBeforeNextLightingStrike -= Time.deltaTime;
			if (m_fTimeLeftBeforeNextLightingStrike < 0f)
			{
				WeatherManager.m_sInstance.LightingStrike();
				m_fTimeLeftBeforeNextLightingStrike = Random.Range(DayNight.HourToInGameSecond(m_fMinLightingDeltaTime), DayNight.HourToInGameSecond(m_fMaxLightingDeltaTime));
			}
			yield return null;
		}
		EndEvent();
	}

	public override EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = base.ConfigureMessage(bLinkCallback);
		messageBoxConfigEvent.m_sTitleDisplayed = ScriptLocalization.GAME_EVENT_STORM_TITLE;
		// The delay is truncated to whole hours, so 10.7 shows as 10.
		messageBoxConfigEvent.m_sDescriptionDisplayed = ScriptLocalization.GAME_EVENT_STORM_DESC.Replace("[STORM_DELAY]", ((int)m_fDurationBeforeRainStartHour).ToString());
		messageBoxConfigEvent.m_oMessageBoxButtonTag = MessageBoxButton.MESSAGE_BUTTON_OK;
		messageBoxConfigEvent.m_bBackground = false;
		messageBoxConfigEvent.m_bDeactivateAllButton = false;
		messageBoxConfigEvent.m_bPause = false;
		return messageBoxConfigEvent;
	}

	public override void MessageRead()
	{
		base.MessageRead();
		// This also runs when the time limit expires, since TimerEnd calls MessageRead.
		GameUserAlert.m_sInstance.AlertEvent(m_fDurationBeforeStart, ConfigureMessage(false));
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fRainingDurationLeft"] = m_fRainingDurationLeft;
		oData["m_fTimeLeftBeforeNextLightingStrike"] = m_fTimeLeftBeforeNextLightingStrike;
		oData["m_fDurationBeforeStart"] = m_fDurationBeforeStart;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fRainingDurationLeft", ref m_fRainingDurationLeft);
		oData.GetDataVerif("m_fTimeLeftBeforeNextLightingStrike", ref m_fTimeLeftBeforeNextLightingStrike);
		oData.GetDataVerif("m_fDurationBeforeStart", ref m_fDurationBeforeStart);
	}
}
