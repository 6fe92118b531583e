/*
 * Shows an event as a message box, optionally with a time limit. Happen resets the read flag,
 * starts the countdown when m_fMessageTimeLimitDurationHour is positive, and displays the box,
 * while ResumeEvent restarts only what is still pending. Box callbacks mark the message read, and
 * an unread message whose time runs out is removed and treated as read.
 */
using System.Collections;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class GameEventMessage : GameEvent
{
	/// <summary>
	/// Hours; zero or less, as with the default -1, means no time limit.
	/// </summary>
	public float m_fMessageTimeLimitDurationHour = -1f;
	protected bool m_bMessageRead;
	private MessageBox.MessageBoxConfig m_oMessageBoxConfig;
	public Sprite m_oIllustration;
	public SoundName m_oOpenMessageSound = SoundName.EVENT_DEFAULT;
	public bool m_bDisplayMessageTimLimit;
	private float m_fMessageTimeLimitLeft;

	public override void Happen()
	{
		base.Happen();
		m_bMessageRead = false;
		if (m_fMessageTimeLimitDurationHour > 0f)
		{
			InitTimeLeft();
			StartCoroutine(TimeLimitEnd());
		}
		DisplayMessage();
	}

	public override void ResumeEvent()
	{
		base.ResumeEvent();
		if (m_fMessageTimeLimitLeft > 0f)
		{
			StartCoroutine(TimeLimitEnd());
		}
		if (!m_bMessageRead)
		{
			DisplayMessage();
		}
	}

	public virtual void DisplayMessage()
	{
		m_oMessageBoxConfig = ConfigureMessage(true);
		EventMessageBoxManager.m_sInstance.AddMessageBox(m_oMessageBoxConfig, m_fMessageTimeLimitLeft);
	}

	public virtual EventMessageBox.MessageBoxConfigEvent ConfigureMessage(bool bLinkCallback)
	{
		EventMessageBox.MessageBoxConfigEvent messageBoxConfigEvent = new EventMessageBox.MessageBoxConfigEvent();
		// Without callbacks the config only describes the box; GameEventRain uses this form for
		// its alert.
		if (bLinkCallback)
		{
			messageBoxConfigEvent.m_oOnOKYesNextClose += MessageRead;
			messageBoxConfigEvent.m_oOnCancelNoBack += MessageRead;
			messageBoxConfigEvent.m_oOnOpen += MessageOpen;
			messageBoxConfigEvent.m_oOnLater += MessageLater;
		}
		messageBoxConfigEvent.m_oSpriteIllustration1 = m_oIllustration;
		// The countdown is shown only while time remains and the display flag is set.
		if (m_fMessageTimeLimitLeft > 0f && m_bDisplayMessageTimLimit)
		{
			messageBoxConfigEvent.m_fCountDownInHour = DayNight.IngameSecondToHour(m_fMessageTimeLimitLeft);
			messageBoxConfigEvent.m_bCountDownDisplay = true;
		}
		messageBoxConfigEvent.m_oAnchorPos = new Vector2(0f, 0f);
		messageBoxConfigEvent.m_oAnchorMin = new Vector2(0.5f, 0.5f);
		messageBoxConfigEvent.m_oAnchorMax = new Vector2(0.5f, 0.5f);
		messageBoxConfigEvent.m_oOpenMessageSoundName = m_oOpenMessageSound;
		return messageBoxConfigEvent;
	}

	public virtual void MessageOpen()
	{
	}

	public virtual void MessageRead()
	{
		m_bMessageRead = true;
	}

	public virtual void MessageLater()
	{
		if (!m_bMessageRead)
		{
			DisplayMessage();
		}
	}

	protected IEnumerator TimeLimitEnd()
	{
		// Stops early once the message is read. Each frame it also refreshes the countdown on the
		// config that was displayed last.
		while (m_fMessageTimeLimitLeft > 0f && !m_bMessageRead)
		{
			m_fMessageTimeLimitLeft -= Time.deltaTime;
			if (m_oMessageBoxConfig != null)
			{
				m_oMessageBoxConfig.m_fCountDownInHour = DayNight.IngameSecondToHour(m_fMessageTimeLimitLeft);
				m_oMessageBoxConfig.m_bCountDownDisplay = true;
			}
			yield return null;
		}
		if (!m_bMessageRead)
		{
			TimerEnd();
		}
	}

	public virtual void TimerEnd()
	{
		EventMessageBoxManager.m_sInstance.RemoveMessageBox(m_oMessageBoxConfig);
		MessageRead();
	}

	public void InitTimeLeft()
	{
		m_fMessageTimeLimitLeft = DayNight.HourToInGameSecond(m_fMessageTimeLimitDurationHour);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Stored under bMessageOpened, but it holds the read flag.
		oData["bMessageOpened"] = m_bMessageRead;
		oData["fMessageTimeLimitLeft"] = m_fMessageTimeLimitLeft;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("bMessageOpened", ref m_bMessageRead);
		oData.GetDataVerif("fMessageTimeLimitLeft", ref m_fMessageTimeLimitLeft);
	}
}
