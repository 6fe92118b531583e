// Stands in for the TwitchChatter asset's chat client (TwitchChatClient and its message types).
// It connects to no server: JoinChannel joins the named channel at once, and the host feeds the
// chat lines of that channel through ReceiveChatLine; the client hands them on to its listeners.
using System.Collections.Generic;
using UnityEngine;

namespace TwitchChatter
{
	public enum TwitchChatConnectionStatus
	{
		Disconnected,
		Connecting,
		Connected,
	}

	/// <summary>A chat line of the joined channel.</summary>
	public struct TwitchChatMessage
	{
		public string userName;
		public string chatMessagePlainText;
	}

	/// <summary>A line from the chat server itself.</summary>
	public struct TwitchServerMessage
	{
	}

	public delegate void ChatMessageNotificationDelegate(ref TwitchChatMessage msg);
	public delegate void ServerMessageNotificationDelegate(ref TwitchServerMessage msg);
	public delegate void ChannelJoinedNotificationDelegate(string channelName);
	public delegate void ConnectionStatusChangedNotificationDelegate(TwitchChatConnectionStatus status);

	public class TwitchChatClient : MonoBehaviour
	{
		/// <summary>The client of the scene, set when it awakes.</summary>
		public static TwitchChatClient singleton;

		private readonly List<ChatMessageNotificationDelegate> m_oChatListeners = new List<ChatMessageNotificationDelegate>();
		private readonly List<ServerMessageNotificationDelegate> m_oServerListeners = new List<ServerMessageNotificationDelegate>();
		private readonly List<ChannelJoinedNotificationDelegate> m_oChannelJoinedListeners = new List<ChannelJoinedNotificationDelegate>();
		private readonly List<ConnectionStatusChangedNotificationDelegate> m_oStatusListeners = new List<ConnectionStatusChangedNotificationDelegate>();

		private TwitchChatConnectionStatus m_eStatus = TwitchChatConnectionStatus.Disconnected;
		private string m_sChannel;

		/// <summary>The channel joined last (null before the first join).</summary>
		public string Channel
		{
			get { return m_sChannel; }
		}

		private void Awake()
		{
			singleton = this;
		}

		private void OnDestroy()
		{
			if (singleton == this)
			{
				singleton = null;
			}
		}

		public void AddChatListener(ChatMessageNotificationDelegate listener)
		{
			m_oChatListeners.Add(listener);
		}

		public void RemoveChatListener(ChatMessageNotificationDelegate listener)
		{
			m_oChatListeners.Remove(listener);
		}

		public void AddServerListener(ServerMessageNotificationDelegate listener)
		{
			m_oServerListeners.Add(listener);
		}

		public void AddChannelJoinedListener(ChannelJoinedNotificationDelegate listener)
		{
			m_oChannelJoinedListeners.Add(listener);
		}

		public void AddConnectionStatusChangedListener(ConnectionStatusChangedNotificationDelegate listener)
		{
			m_oStatusListeners.Add(listener);
		}

		/// <summary>Joins the channel (leaving the one joined before) and tells the listeners.</summary>
		public void JoinChannel(string channelName)
		{
			if (string.IsNullOrEmpty(channelName))
			{
				return;
			}
			if (m_eStatus != TwitchChatConnectionStatus.Connected)
			{
				SetStatus(TwitchChatConnectionStatus.Connecting);
				SetStatus(TwitchChatConnectionStatus.Connected);
			}
			m_sChannel = channelName;
			foreach (ChannelJoinedNotificationDelegate oListener in m_oChannelJoinedListeners.ToArray())
			{
				oListener(channelName);
			}
		}

		/// <summary>
		/// Host side: a viewer's chat line in the joined channel. Handed on to the chat listeners;
		/// false (and dropped) when no channel is joined.
		/// </summary>
		public bool ReceiveChatLine(string userName, string text)
		{
			if (m_eStatus != TwitchChatConnectionStatus.Connected || m_sChannel == null)
			{
				return false;
			}
			TwitchChatMessage oMessage = new TwitchChatMessage();
			oMessage.userName = userName;
			oMessage.chatMessagePlainText = text;
			foreach (ChatMessageNotificationDelegate oListener in m_oChatListeners.ToArray())
			{
				oListener(ref oMessage);
			}
			return true;
		}

		private void SetStatus(TwitchChatConnectionStatus eStatus)
		{
			if (m_eStatus == eStatus)
			{
				return;
			}
			m_eStatus = eStatus;
			foreach (ConnectionStatusChangedNotificationDelegate oListener in m_oStatusListeners.ToArray())
			{
				oListener(eStatus);
			}
		}
	}
}
