/*
 * Runs a chat-driven vote among three random game events on a Twitch channel. Start registers chat
 * and join listeners, starts the vote timer coroutine and joins the configured channel.
 * JoiningChannel polls until the join callback reports the wanted channel, then marks the
 * connection successful. While connected and playing, the timer counts ticks and, past the
 * configured interval, opens a vote and shows the panel. OnChatMessage tallies one vote per user,
 * and ResolveCurrentVotingForEvent fires the winner and hides the panel.
 */
using AdvancedInspector;
using System.Collections;
using System.Collections.Generic;
using TMPro;
using TwitchChatter;
using UnityEngine;

public class TwitchManager : Singleton<TwitchManager>
{
	#region InspectorVariables
	/// <summary>
	/// Chat text that counts as a vote, compared ignoring case; index i adds to m_iVotes[i], so at
	/// least three entries are needed.
	/// </summary>
	public string[] m_oVoteNames = new string[] { "Event1", "Event2", "Event3" };
	#endregion

	#region InternalVariables
	private string m_oLastChannelJoined;
	private VoteEventPool m_oCurrentVotingEventPool;
	private string m_oChannelName;
	private List<string> m_oVoterList = new List<string>();
	private bool m_bIsVoteInProgress;
	private bool m_bIsSuccesfullyConnected;
	private int m_iMinutesAfterLastVote;
	private Coroutine m_oJoiningChannelCoroutine;
	#endregion

	#region InternalMethods
	private IEnumerator MinutesSinceLastVoteTimer()
	{
		while (true)
		{
			// A tick counts only when every condition holds; otherwise the counter keeps its value
			// and the loop just waits again.
			if (m_bIsSuccesfullyConnected &&
				Managers.m_oConfigManager.m_bIsVotingEnabled &&
				GameEventManager.m_sInstance.enabled &&
				!m_bIsVoteInProgress &&
				Managers.m_oGameStateManager.CurrentState is InGameState &&
				DayNight.m_sDayNight.GetTotalNbHour() > 7) 
			{
				m_iMinutesAfterLastVote++;
				Debug.Log("VoteTimer " + m_iMinutesAfterLastVote + "/" + Managers.m_oConfigManager.m_iMinutesBetweenVotes);

				// The comparison is strict: with m_iMinutesBetweenVotes at 5, the vote starts on
				// the sixth counted tick. The counter resets even when too few events were
				// available to start a vote.
				if (m_iMinutesAfterLastVote > Managers.m_oConfigManager.m_iMinutesBetweenVotes)
				{
					StartNewVotingForEvent();
					m_iMinutesAfterLastVote = 0;                    
				}                
			}

            yield return StartCoroutine(this.WaitTimeScaleIndependant(60));
		}
	}

	public void SetVotingEnabled(bool bIsEnabled)
    {
		// Resetting here makes a re-enabled vote wait a full interval; the setting is saved to
		// config.
		m_iMinutesAfterLastVote = 0;
		Managers.m_oConfigManager.m_bIsVotingEnabled = bIsEnabled;
		Managers.m_oConfigManager.saveConfig();
    }

	[Inspect]
	private void StartNewVotingForEvent()
	{
		// Each round starts with an empty voter list, so everyone may vote again.
		m_oVoterList.Clear();
		var oPotentialGameEvents = GameEventManager.m_sInstance.GetAvailableRandomEvents(3);

		// With fewer than three events no pool is made and m_bIsVoteInProgress stays false, so
		// chat votes are ignored.
		if (oPotentialGameEvents.Count >= 3)
        {            
			m_oCurrentVotingEventPool = new VoteEventPool(oPotentialGameEvents.ToArray());
			TwitchEventVotePanel.m_sTwitchEventVotePanel.SetupNewEventVote(m_oCurrentVotingEventPool);
			TwitchEventVotePanel.m_sTwitchEventVotePanel.Show();
			m_bIsVoteInProgress = true;
		}
        else
        {
			Debug.LogError("Too few avaliable events to choose from, must be at least three and there is " + oPotentialGameEvents.Count);
        }        
	}

	public void ResolveCurrentVotingForEvent()
	{
		// Expects a vote in progress, since the pool is only set between StartNewVotingForEvent
		// and here.
		m_oCurrentVotingEventPool.GetWinningEvent().Happen();
		m_oCurrentVotingEventPool = null;
		TwitchEventVotePanel.m_sTwitchEventVotePanel.Hide();
		m_bIsVoteInProgress = false;
    }

    private void Start()
    {
		if (TwitchChatClient.singleton != null)
		{
			TwitchChatClient.singleton.AddChatListener(OnChatMessage);

			TwitchChatClient.singleton.AddServerListener(ServerMessageNotificationDelegate);
			TwitchChatClient.singleton.AddChannelJoinedListener(ChannelJoinedNotificationDelegate);
			TwitchChatClient.singleton.AddConnectionStatusChangedListener(AddConnectionStatusChangedListener);

			StartCoroutine(MinutesSinceLastVoteTimer());
		}

		ConnectToChannel();
	}

    public void ConnectToChannel()
    {
		// Cleared first so the vote timer stops counting until the new join succeeds.
		m_bIsSuccesfullyConnected = false;
		// Set the current channel to join.
		m_oChannelName = Managers.m_oConfigManager.m_oChannelName;

		if (!string.IsNullOrEmpty(m_oChannelName))
		{
			// Get any streamer configuration for this channel.
			m_oChannelName = Managers.m_oConfigManager.m_oChannelName;

			// Kill active join actions.
			if (m_oJoiningChannelCoroutine != null)
			{
				// Stopping the earlier join keeps a single coroutine polling m_oLastChannelJoined
				// and reporting the result.
				StopCoroutine(m_oJoiningChannelCoroutine);
			}

			// Join the current channel.
			m_oJoiningChannelCoroutine = StartCoroutine(JoiningChannel());
		}
	}

	protected IEnumerator JoiningChannel()
	{
		// Clear the last joined channel.
		m_oLastChannelJoined = string.Empty;

		// Tell the chat client to join a channel (use lowercase of the channel name).
		TwitchChatClient.singleton.JoinChannel(m_oChannelName.ToLower());

		// Wait a maximum of 10 seconds to join the channel.
		float fMaxTime = 10.0f;

		// Monitor when the last channel joined equals the channel we want to join.
		while (m_oLastChannelJoined != m_oChannelName.ToLower() && fMaxTime > 0.0f)
		{
			// Decrement the max time.
			fMaxTime -= 1.0f;

			// Wait for one second.
			yield return StartCoroutine(this.WaitTimeScaleIndependant(1));
		}

		// Check if we actually joined successfully.
		if (m_oLastChannelJoined != m_oChannelName.ToLower())
		{
			// Reached after ten one-second waits without a match; the lowercase compare matches
			// the lowercase name sent to JoinChannel.
			TwitchSettingsMenu.m_sTwitchSettingsMenu.ShowConnectionStatusMessage(false);
		}
		else
		{
			TwitchSettingsMenu.m_sTwitchSettingsMenu.ShowConnectionStatusMessage(true);
			m_bIsSuccesfullyConnected = true;
		}
	}
	#endregion

	#region EventHandlers
	public void ServerMessageNotificationDelegate(ref TwitchServerMessage msg)
	{
	}
	public void ChannelJoinedNotificationDelegate(string channelName)
	{
		// Set by the chat client's join callback; JoiningChannel polls this value.
		m_oLastChannelJoined = channelName;
	}
	public void AddConnectionStatusChangedListener(TwitchChatConnectionStatus connectionStatus)
	{
	}

	public override void OnDestroy()
	{
		if (TwitchChatClient.singleton != null)
		{
			TwitchChatClient.singleton.RemoveChatListener((OnChatMessage));
		}

		base.OnDestroy();
	}

	private void OnChatMessage(ref TwitchChatMessage msg)
	{		
		// Users already in m_oVoterList are skipped, so each user gets one vote per round;
		// messages matching no vote name don't add the user, who can still vote later.
		if (m_bIsVoteInProgress && !m_oVoterList.Contains(msg.userName))
        {
			bool bCounted = false;

			if (string.Equals(msg.chatMessagePlainText, m_oVoteNames[0], System.StringComparison.OrdinalIgnoreCase))
			{
				bCounted = true;
				m_oCurrentVotingEventPool.m_iVotes[0]++;
			}
			else if (string.Equals(msg.chatMessagePlainText, m_oVoteNames[1], System.StringComparison.OrdinalIgnoreCase))
			{
				bCounted = true;
				m_oCurrentVotingEventPool.m_iVotes[1]++;
			}
			else if (string.Equals(msg.chatMessagePlainText, m_oVoteNames[2], System.StringComparison.OrdinalIgnoreCase))
			{
				bCounted = true;
				m_oCurrentVotingEventPool.m_iVotes[2]++;
			}

			if(bCounted)
			{
				// The panel is only refreshed when a vote was actually counted.
				m_oVoterList.Add(msg.userName);
				TwitchEventVotePanel.m_sTwitchEventVotePanel.UpdatePanel(m_oCurrentVotingEventPool);
			}			
		}
	}
	#endregion
}
