/*
 * Shows a three-way event vote. SetupNewEventVote fills event titles and vote names and zeroes the
 * count and bars. UpdatePanel refreshes the total and each bar's share, and
 * EndVoteAndStartWinnerEvent hands resolution to TwitchManager. Awake stores the instance in a
 * static field for other code.
 */
using UnityEngine;

//-----------------------------------------------------------
// Description : Twitch Vote Panel
//-----------------------------------------------------------
public class TwitchEventVotePanel : InGamePanel
{
	public TMPro.TextMeshProUGUI m_oEvent1NameText;
	public TMPro.TextMeshProUGUI m_oEvent2NameText;
	public TMPro.TextMeshProUGUI m_oEvent3NameText;

	public TMPro.TextMeshProUGUI m_oNumberOfVotesText;

	public TMPro.TextMeshProUGUI m_oVote1NameText;
	public TMPro.TextMeshProUGUI m_oVote2NameText;
	public TMPro.TextMeshProUGUI m_oVote3NameText;
	
	public UnityEngine.UI.Image m_oEvent1BarImage;
	public UnityEngine.UI.Image m_oEvent2BarImage;
	public UnityEngine.UI.Image m_oEvent3BarImage;

    public static TwitchEventVotePanel m_sTwitchEventVotePanel;

	public void Awake()
	{
		m_sTwitchEventVotePanel = this;
	}
	
	/// <summary>
	/// Expects at least three events in the pool and three vote names in TwitchManager.
	/// </summary>
	public void SetupNewEventVote(VoteEventPool oVotingEventsPool)
	{
		m_oEvent1NameText.text =  GetTitle(oVotingEventsPool.m_oEvents[0]);
		m_oEvent2NameText.text =  GetTitle(oVotingEventsPool.m_oEvents[1]);
		m_oEvent3NameText.text =  GetTitle(oVotingEventsPool.m_oEvents[2]);
		
        m_oVote1NameText.text = Singleton<TwitchManager>.m_sInstance.m_oVoteNames[0];
        m_oVote2NameText.text = Singleton<TwitchManager>.m_sInstance.m_oVoteNames[1];
        m_oVote3NameText.text = Singleton<TwitchManager>.m_sInstance.m_oVoteNames[2];

        m_oNumberOfVotesText.text = "0 " + ScriptLocalization.GeTerm(LocalizeEnum.TWITCH_VOTES);
        
        m_oEvent1BarImage.fillAmount = 0.0F;
        m_oEvent2BarImage.fillAmount = 0.0F;
        m_oEvent3BarImage.fillAmount = 0.0F;
    }

    /// <summary>
    /// Uses the localized title when the event has one, and the event object's name otherwise.
    /// </summary>
    public string GetTitle(GameEvent oEvent)
    {
        if(oEvent.GetTitle() != LocalizeEnum.NO_TEXT)
        {
            return ScriptLocalization.GeTerm(oEvent.GetTitle());
        }

        return oEvent.name;
    }
	
	public void UpdatePanel(VoteEventPool oVotingEventsPool)
	{
		m_oNumberOfVotesText.text = oVotingEventsPool.AllVotesCount().ToString() + " " + ScriptLocalization.GeTerm(LocalizeEnum.TWITCH_VOTES);

		int iVotesCount = oVotingEventsPool.AllVotesCount();
		// Skipped at zero votes, which avoids dividing by zero and leaves the bars at their last
		// values. Votes of 3, 1 and 0 out of 4 give fills of 0.75, 0.25 and 0.
		if(iVotesCount > 0)
		{
			m_oEvent1BarImage.fillAmount = oVotingEventsPool.m_iVotes[0] / (float)iVotesCount;
			m_oEvent2BarImage.fillAmount = oVotingEventsPool.m_iVotes[1] / (float)iVotesCount;
			m_oEvent3BarImage.fillAmount = oVotingEventsPool.m_iVotes[2] / (float)iVotesCount;
		}
	}

	public void EndVoteAndStartWinnerEvent()
	{
        // The panel does not pick the winner itself; TwitchManager resolves it.
        Singleton<TwitchManager>.m_sInstance.ResolveCurrentVotingForEvent();
	}
}
