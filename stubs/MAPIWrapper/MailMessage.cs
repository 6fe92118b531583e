// Stands in for the missing parts of the MAPIWrapper library (src/MAPIWrapper holds MAPI and the
// native structures): MailMessage, MapiFlag and MAPIException. MailMessage.Send goes through
// MAPI.SendMail to MAPI32.DLL!MAPISendMail, which exists on Windows only; elsewhere Send throws
// DllNotFoundException (UT.MailImpl.Compose logs it). The recipient classes are MAPIWrapper's
// AddressType (To = MAPI_TO = 1, CC = 2, BCC = 3).
using System;
using System.Collections.Generic;

namespace MAPIWrapper
{
	/// <summary>Flags of MAPISendMail (Simple MAPI).</summary>
	[Flags]
	public enum MapiFlag : uint
	{
		/// <summary>Shows a logon dialog when the user is not logged on.</summary>
		MAPI_LOGON_UI = 0x00000001,
		/// <summary>Opens the message in the mail client for the user to edit and send.</summary>
		MAPI_DIALOG = 0x00000008,
	}

	/// <summary>A Simple MAPI call returned errorCode, one of the MAPI_E_* codes (above 1: 0 is success and 1 is MAPI_USER_ABORT).</summary>
	public class MAPIException : Exception
	{
		public MAPIException(uint errorCode) : base("MAPI call failed with error code " + errorCode)
		{
		}
	}

	/// <summary>
	/// A message to open in the user's mail client, built with fluent calls. Send hands it to
	/// MAPI; the unmanaged memory MAPI allocates for it is freed on Dispose.
	/// </summary>
	public class MailMessage : IDisposable
	{
		private string m_sSubject = string.Empty;
		private string m_sBody = string.Empty;
		private readonly List<string> m_oToAddresses = new List<string>();
		private readonly List<string> m_oCCAddresses = new List<string>();
		private readonly List<string> m_oBCCAddresses = new List<string>();
		private readonly List<string> m_oAttachmentFilePaths = new List<string>();
		private MAPI m_oMapi;

		public IEnumerable<string> ToAddresses { get { return m_oToAddresses; } }
		public IEnumerable<string> CCAddresses { get { return m_oCCAddresses; } }
		public IEnumerable<string> BCCAddresses { get { return m_oBCCAddresses; } }
		public List<string> AttachmentFilePaths { get { return m_oAttachmentFilePaths; } }

		public string Subject()
		{
			return m_sSubject;
		}

		public MailMessage Subject(string subject)
		{
			m_sSubject = subject;
			return this;
		}

		public string Body()
		{
			return m_sBody;
		}

		public MailMessage Body(string body)
		{
			m_sBody = body;
			return this;
		}

		public MailMessage AddToAddress(string address)
		{
			m_oToAddresses.Add(address);
			return this;
		}

		public MailMessage AddCCAddress(string address)
		{
			m_oCCAddresses.Add(address);
			return this;
		}

		public MailMessage AddBCCAddress(string address)
		{
			m_oBCCAddresses.Add(address);
			return this;
		}

		public MailMessage AddAttachment(string filePath)
		{
			m_oAttachmentFilePaths.Add(filePath);
			return this;
		}

		/// <summary>Opens the message in the mail client (MAPI_DIALOG); throws MAPIException when MAPI fails.</summary>
		public MailMessage Send()
		{
			if (m_oMapi != null)
			{
				m_oMapi.Dispose();
			}
			m_oMapi = new MAPI();
			m_oMapi.SendMail(this);
			return this;
		}

		public void Dispose()
		{
			if (m_oMapi != null)
			{
				m_oMapi.Dispose();
				m_oMapi = null;
			}
		}
	}
}
