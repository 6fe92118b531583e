using System;
using System.Collections.Generic;
using UnityEngine;
using UT.System.Net.Mail;

/// <summary>
/// Sends the player's feedback as a mail through SMTP to the feedback address. The server's host and
/// port are set in the inspector and can be overridden by the environment (FEEDBACK_SMTP_HOST,
/// FEEDBACK_SMTP_PORT). Sending runs in the background; its end is reported on the main thread,
/// in Update: m_oErrorCallback first when the mail could not be sent, then the send's callback.
/// </summary>
public class SendFeedback : MonoBehaviour
{
	public delegate void OnSendError(string sError);
	public delegate void OnSendDone();

	public static SendFeedback m_sInstance;

	public OnSendError m_oErrorCallback;

	private const string S_FEEDBACK_ADDRESS = "feedback@localhost";

	public string m_sSmtpHost = "localhost";
	public int m_iSmtpPort = 25;

	/// <summary>
	/// Ends of sends (callback and error, null on success), filled by the mail thread and emptied
	/// in Update.
	/// </summary>
	private readonly Queue<KeyValuePair<OnSendDone, string>> m_oFinishedSend = new Queue<KeyValuePair<OnSendDone, string>>();

	// ----------------------------------------
	// LIFE
	// ----------------------------------------
	private void Awake()
	{
		m_sInstance = this;

		m_sSmtpHost = ReadSetting("FEEDBACK_SMTP_HOST", m_sSmtpHost);
		int iPort;
		if (int.TryParse(ReadSetting("FEEDBACK_SMTP_PORT", string.Empty), out iPort))
		{
			m_iSmtpPort = iPort;
		}
	}

	private void OnDestroy()
	{
		if (m_sInstance == this)
		{
			m_sInstance = null;
		}
	}

	private void Update()
	{
		while (true)
		{
			KeyValuePair<OnSendDone, string> oFinished;
			lock (m_oFinishedSend)
			{
				if (m_oFinishedSend.Count == 0)
				{
					break;
				}
				oFinished = m_oFinishedSend.Dequeue();
			}

			if (oFinished.Value != null)
			{
				Debug.LogWarning("Feedback not sent: " + oFinished.Value);
				if (m_oErrorCallback != null)
				{
					m_oErrorCallback(oFinished.Value);
				}
			}
			if (oFinished.Key != null)
			{
				oFinished.Key();
			}
		}
	}

	private static string ReadSetting(string sName, string sDefault)
	{
		string sValue = Environment.GetEnvironmentVariable(sName);
		return string.IsNullOrEmpty(sValue) ? sDefault : sValue;
	}

	// ----------------------------------------
	// SEND
	// ----------------------------------------
	/// <summary>
	/// Mails the feedback: the title is the subject, the body gives the name, the e-mail and the
	/// comment; replies go to the player's e-mail when it is a valid address.
	/// </summary>
	public void SendFeedBack(string sEmail, string sName, string sTitle, string sComment, OnSendDone oCallback)
	{
		try
		{
			MailMessage oMessage = new MailMessage();
			oMessage.From = new MailAddress(S_FEEDBACK_ADDRESS, "Feedback");
			oMessage.To.Add(new MailAddress(S_FEEDBACK_ADDRESS));
			if (IsValidAddress(sEmail))
			{
				oMessage.ReplyToList.Add(new MailAddress(sEmail, sName));
			}
			oMessage.Subject = "[Feedback] " + sTitle;
			oMessage.Body = "Name: " + sName + "\n"
				+ "E-mail: " + sEmail + "\n"
				+ "Title: " + sTitle + "\n"
				+ "\n"
				+ sComment + "\n";

			SmtpClient oClient = new SmtpClient(m_sSmtpHost, m_iSmtpPort);
			oClient.SendCompleted += OnSendCompleted;
			oClient.SendAsync(oMessage, oCallback);
		}
		catch (Exception e)
		{
			Finish(oCallback, ErrorText(e));
		}
	}

	private void OnSendCompleted(object oSender, System.ComponentModel.AsyncCompletedEventArgs e)
	{
		string sError = null;
		if (e.Error != null)
		{
			sError = ErrorText(e.Error);
		}
		else if (e.Cancelled)
		{
			sError = "cancelled";
		}
		Finish(e.UserState as OnSendDone, sError);
	}

	private void Finish(OnSendDone oCallback, string sError)
	{
		lock (m_oFinishedSend)
		{
			m_oFinishedSend.Enqueue(new KeyValuePair<OnSendDone, string>(oCallback, sError));
		}
	}

	private static string ErrorText(Exception e)
	{
		return e.InnerException != null ? e.Message + " (" + e.InnerException.Message + ")" : e.Message;
	}

	private static bool IsValidAddress(string sEmail)
	{
		if (string.IsNullOrEmpty(sEmail))
		{
			return false;
		}
		try
		{
			new MailAddress(sEmail);
			return true;
		}
		catch (FormatException)
		{
			return false;
		}
	}
}
