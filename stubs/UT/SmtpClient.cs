// Stands in for the UT mail asset's SMTP client (UT.System.Net.Mail.SmtpClient): it hands the
// message on to .NET's System.Net.Mail.SmtpClient. SendCompleted is raised on a worker thread.
// Inside namespace UT a name System.X means UT.System.X, hence the aliases and global::System.
using NetMail = System.Net.Mail;
using AsyncCompletedEventArgs = System.ComponentModel.AsyncCompletedEventArgs;

namespace UT.System.Net.Mail
{
	public class SmtpClient : global::System.IDisposable
	{
		public SmtpClient()
		{
			Port = 25;
		}

		public SmtpClient(string host) : this()
		{
			Host = host;
		}

		public SmtpClient(string host, int port) : this(host)
		{
			Port = port;
		}

		public string Host { get; set; }
		public int Port { get; set; }

		/// <summary>Raised when a SendAsync ends: e.Error is null when the server took the message.</summary>
		public event SendCompletedEventHandler SendCompleted;

		/// <summary>Starts sending and returns; SendCompleted tells how it ended, with userToken.</summary>
		public void SendAsync(MailMessage message, object userToken)
		{
			NetMail.SmtpClient oClient = CreateClient();
			NetMail.MailMessage oMessage;
			try
			{
				oMessage = ToNet(message);
			}
			catch
			{
				oClient.Dispose();
				throw;
			}
			oClient.SendCompleted += delegate (object oSender, AsyncCompletedEventArgs e)
			{
				oMessage.Dispose();
				oClient.Dispose();
				SendCompletedEventHandler oHandler = SendCompleted;
				if (oHandler != null)
				{
					oHandler(this, e);
				}
			};
			oClient.SendAsync(oMessage, userToken);
		}

		public void Dispose()
		{
		}

		private NetMail.SmtpClient CreateClient()
		{
			return new NetMail.SmtpClient(Host, Port);
		}

		private static NetMail.MailMessage ToNet(MailMessage message)
		{
			NetMail.MailMessage oMessage = new NetMail.MailMessage();
			try
			{
				if (message.From != null)
				{
					oMessage.From = ToNet(message.From);
				}
				foreach (MailAddress oAddress in message.To)
				{
					oMessage.To.Add(ToNet(oAddress));
				}
				foreach (MailAddress oAddress in message.CC)
				{
					oMessage.CC.Add(ToNet(oAddress));
				}
				foreach (MailAddress oAddress in message.Bcc)
				{
					oMessage.Bcc.Add(ToNet(oAddress));
				}
				foreach (MailAddress oAddress in message.ReplyToList)
				{
					oMessage.ReplyToList.Add(ToNet(oAddress));
				}
				oMessage.Subject = message.Subject;
				oMessage.Body = message.Body;
				oMessage.IsBodyHtml = message.IsBodyHtml;
				foreach (string sPath in UT.MailUtil.AttachmentsToFilePaths(message.Attachments))
				{
					oMessage.Attachments.Add(new NetMail.Attachment(sPath));
				}
				return oMessage;
			}
			catch
			{
				oMessage.Dispose();
				throw;
			}
		}

		private static NetMail.MailAddress ToNet(MailAddress oAddress)
		{
			return new NetMail.MailAddress(oAddress.Address, oAddress.DisplayName);
		}
	}
}
