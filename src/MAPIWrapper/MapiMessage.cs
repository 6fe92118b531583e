/*
 * Message record with subject, body and metadata strings, where each count precedes its pointer:
 * recipCount with recips, and fileCount with files.
 */
namespace MAPIWrapper
{
	public struct MapiMessage
	{
		public int reserved;
		public string subject;
		public string noteText;
		public string messageType;
		public string dateReceived;
		public string conversationID;
		public int flags;
		public System.IntPtr originator;
		public int recipCount;
		public System.IntPtr recips;
		public int fileCount;
		public System.IntPtr files;
	}
}
