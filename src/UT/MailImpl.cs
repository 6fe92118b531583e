/*
 * Sends a mail message of the UT.System.Net.Mail type through the MAPIWrapper mail class. Compose
 * converts the message with ToMAPIMailMessage, sends it and disposes the wrapper. Problems are
 * written to the Unity log instead of being thrown.
 */
using System;

using MailMessage = UT.System.Net.Mail.MailMessage;

namespace UT {
    public class MailImpl {

        public static void Compose(MailMessage message, string annotation) {
            // The HTML flag is only reported, not applied, because the MAPI path cannot mark the
            // body as HTML.
            if (message.IsBodyHtml) {
                UnityEngine.Debug.LogError(
                    "Windows MAPI doesn't support IsBodyHtml property when composing an email. " +
                    "The property will be ignored (though an email client may still interpret the body as HTML)." +
                    "\n" +
                    "See https://social.msdn.microsoft.com/Forums/en-US/8125da13-7d79-4a5a-82a5-57c8a322be78/uwp10240c-emailmessage-with-emailmessagebodykindhtml"
                    );
                // be nice and allow the mail to be sent out
            }
            // Exceptions from conversion or sending are logged and swallowed, so Compose always
            // returns normally and callers get no failure signal.
            try {
                // The using block disposes the wrapper even when Send throws.
                using (MAPIWrapper.MailMessage mapiMessage = ToMAPIMailMessage(message)) {
                    mapiMessage.Send();
                }
            }
            catch (Exception e) {
                UnityEngine.Debug.LogException(e);
            }
        }

        /// <summary>
        /// Null address collections and null attachment lists are skipped. A subject or body that
        /// is null or empty is never set on the wrapper.
        /// </summary>
        private static MAPIWrapper.MailMessage ToMAPIMailMessage(MailMessage message) {
            MAPIWrapper.MailMessage mapiMessage = new MAPIWrapper.MailMessage();

            if (message.To != null) {
                foreach (UT.System.Net.Mail.MailAddress to in message.To)
                    mapiMessage.AddToAddress(to.Address);
            }
            if (message.CC != null) {
                foreach (UT.System.Net.Mail.MailAddress cc in message.CC)
                    mapiMessage.AddCCAddress(cc.Address);
            }
            if (message.Bcc != null) {
                foreach (UT.System.Net.Mail.MailAddress bcc in message.Bcc)
                    mapiMessage.AddBCCAddress(bcc.Address);
            }
            if (!string.IsNullOrEmpty(message.Subject)) {
                mapiMessage.Subject(message.Subject);
            }
            if (!string.IsNullOrEmpty(message.Body)) {
                mapiMessage.Body(message.Body);
            }
            if (message.Attachments != null) {
                // Attachments are passed on as file paths, since the wrapper attaches files by
                // path.
                foreach (string file in MailUtil.AttachmentsToFilePaths(message.Attachments))
                    mapiMessage.AddAttachment(file);
            }

            return mapiMessage;
        }
    }
}
