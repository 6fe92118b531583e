/*
 * Shows the player's rank progress: a max-rank view once the last rank is done, or else the
 * objectives and reward for the next rank. Show draws the panel once and then keeps it current by
 * subscribing UpdateRank to the RankManager objective-refresh and rank-change events. Hide and
 * OnDisable detach those handlers.
 */
using UnityEngine;
using TMPro;

/// <summary>
/// Affects the text display correctly
/// 影響文字顯示
/// </summary>
public class RankPanel : InGamePanel
{
    #region Public Variables

    /// <summary>
    /// Needs this text component for the description
    /// 需要這個文字組件來顯示文字訊息（目標詳細）
    /// </summary>
    public TextMeshProUGUI m_oTextObjectives;

    /// <summary>
    /// Needs for the rank progression (normal case)
    /// 排名進度 (正常情況）
    /// </summary>
    public GameObject m_oRankProgression;

    /// <summary>
    /// Needs for the rank progression (when max rank is reached)
    /// 排名進度 (當排名達到最大時)
    /// </summary>
    public GameObject m_oMaxRank;

    /// <summary>
    /// Filled by UpdateRank with the localized reward header, a line break, then the reward text
    /// for the next rank.
    /// </summary>
    public TextMeshProUGUI m_oReward;

    #endregion

    public override void Show()
    {
        base.Show();

        UpdateRank();

        // Removing before adding keeps a single subscription per event, even when Show runs again
        // while the panel is already shown.
        Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback -= UpdateRank;
        Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback += UpdateRank;

        Singleton<RankManager>.m_sInstance.m_oOnRankChange -= UpdateRank;
        Singleton<RankManager>.m_sInstance.m_oOnRankChange += UpdateRank;
    }

    public override void Hide()
    {
        base.Hide();

        Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback -= UpdateRank;
        Singleton<RankManager>.m_sInstance.m_oOnRankChange -= UpdateRank;
    }

    #region Unity API
    public override void OnDisable()
    {
        base.OnDisable();

        // The manager may already be gone during teardown, so the handlers are only removed while
        // it exists.
        if (Singleton<RankManager>.m_sInstance != null)
        {
            Singleton<RankManager>.m_sInstance.m_oObjectiveRefreshCallback -= UpdateRank;
            Singleton<RankManager>.m_sInstance.m_oOnRankChange -= UpdateRank;
        }
    }
    #endregion

    private void UpdateRank()
    {
        // The check uses the rank already done. With m_iRankDone at 3 and rank 3 not the last, the
        // objectives and reward for rank 4 are shown.
        if (Singleton<RankManager>.m_sInstance.IsLastRank(Singleton<RankManager>.m_sInstance.m_iRankDone))
        {
            m_oMaxRank.SetActive(true);
            m_oRankProgression.SetActive(false);
        }
        else
        {
            m_oMaxRank.SetActive(false);
            m_oRankProgression.SetActive(true);

            m_oTextObjectives.text = Singleton<RankManager>.m_sInstance.GetTextObjectivesRank(Singleton<RankManager>.m_sInstance.m_iRankDone + 1);
            // The reward header comes before the reward text, on its own line.
            m_oReward.text = ScriptLocalization.GeTerm(LocalizeEnum.RANK_NEW_REWARD) + "\n" + Singleton<RankManager>.m_sInstance.GetTextReward(Singleton<RankManager>.m_sInstance.m_iRankDone + 1);
        }
    }
}
