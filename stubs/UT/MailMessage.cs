// Stands in for the missing parts of the UT mail asset's copy of System.Net.Mail: MailMessage,
// MailAddress, Attachment and their collections (src/UT/System/Net/Mail holds its enums and
// SendCompletedEventHandler). SmtpClient (SmtpClient.cs) hands these on to .NET's System.Net.Mail.
// Inside namespace UT a name System.X means UT.System.X, hence global::System below.
using System.Collections.ObjectModel;

namespace UT.System.Net.Mail
{
	/// <summary>An e-mail address with an optional display name; the address is checked as .NET's MailAddress checks it (FormatException when malformed).</summary>
	public class MailAddress
	{
		private readonly string m_sAddress;
		private readonly string m_sDisplayName;

		public MailAddress(string address) : this(address, null)
		{
		}

		public MailAddress(string address, string displayName)
		{
			global::System.Net.Mail.MailAddress oParsed = new global::System.Net.Mail.MailAddress(address, displayName);
			m_sAddress = oParsed.Address;
			m_sDisplayName = oParsed.DisplayName;
		}

		/// <summary>The address alone, e.g. "someone@example.org".</summary>
		public string Address
		{
			get { return m_sAddress; }
		}

		public string DisplayName
		{
			get { return m_sDisplayName; }
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(m_sDisplayName) ? m_sAddress : "\"" + m_sDisplayName + "\" <" + m_sAddress + ">";
		}
	}

	public class MailAddressCollection : Collection<MailAddress>
	{
	}

	/// <summary>A file sent with the message.</summary>
	public class Attachment
	{
		/// <summary>Path of the attached file.</summary>
		public string FileName { get; private set; }
	}

	public class AttachmentCollection : Collection<Attachment>
	{
	}

	public class MailMessage
	{
		private readonly MailAddressCollection m_oTo = new MailAddressCollection();
		private readonly MailAddressCollection m_oCC = new MailAddressCollection();
		private readonly MailAddressCollection m_oBcc = new MailAddressCollection();
		private readonly MailAddressCollection m_oReplyToList = new MailAddressCollection();
		private readonly AttachmentCollection m_oAttachments = new AttachmentCollection();

		public MailAddress From { get; set; }
		public MailAddressCollection To { get { return m_oTo; } }
		public MailAddressCollection CC { get { return m_oCC; } }
		public MailAddressCollection Bcc { get { return m_oBcc; } }
		public MailAddressCollection ReplyToList { get { return m_oReplyToList; } }
		public string Subject { get; set; }
		public string Body { get; set; }
		public bool IsBodyHtml { get; set; }
		public AttachmentCollection Attachments { get { return m_oAttachments; } }
	}
}

namespace UT
{
	public static class MailUtil
	{
		/// <summary>The file paths of the attachments, in order.</summary>
		public static global::System.Collections.Generic.IEnumerable<string> AttachmentsToFilePaths(UT.System.Net.Mail.AttachmentCollection attachments)
		{
			foreach (UT.System.Net.Mail.Attachment oAttachment in attachments)
			{
				yield return oAttachment.FileName;
			}
		}
	}
}
