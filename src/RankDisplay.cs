using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Affects the rank icons correctly
/// </summary>
/// 
public class RankDisplay : MonoBehaviour
{
    #region Public Variables

    /// <summary>
    /// Need of this script to affect the text part of the rank icons
    /// 需要這個腳本來影響等級的文本部分
    /// </summary>
    public TextMeshProUGUI m_oText;

    /// <summary>
    /// Need of this script to affect the image part of the rank icons
    /// 需要這個腳本來影響等級的圖像部分
    /// </summary>
    public Image m_oRankImage;

    /// <summary>
    /// Because some place need to display rank DONE + rank NEXT
    /// 因為有時候需要顯示 完成等級+下一等級
    /// </summary>
    public int m_iRankOffset;
    #endregion

    #region Unity API
    public virtual void OnEnable()
    {
        // Work is deferred to the first update, so RankManager is reached only after that point.
        FirstUpdate.m_oOnFirstUpdate += Init;
    }

    private void Init()
    {
        Singleton<RankManager>.m_sInstance.m_oOnRankChange += OnRankChange;
        OnRankChange();
        MapManager.m_sOnMapLoaded -= Init;
    }

    private void OnDisable()
    {
        // The manager may already be gone when this runs, for example during scene teardown.
        if (Singleton<RankManager>.m_sInstance != null)
        {
            Singleton<RankManager>.m_sInstance.m_oOnRankChange -= OnRankChange;
        }
    }
    #endregion

    /// <summary>
    /// Display the next rank icons
    /// 顯示下一個級別的圖像
    /// </summary>
    private void OnRankChange()
    {

        // Three different indices are used here. The existence check uses done+offset, the sprite
        // uses done+1+offset, and the text uses done+2+offset. For example, with offset 0 and rank
        // 3 done, it checks rank 3, shows sprite 4 and the text "5".
        if (Singleton<RankManager>.m_sInstance.IsRankExist(Singleton<RankManager>.m_sInstance.m_iRankDone + m_iRankOffset))
        {
            m_oText.text = (Singleton<RankManager>.m_sInstance.m_iRankDone+2 + m_iRankOffset).ToString();
            m_oRankImage.sprite = Singleton<RankManager>.m_sInstance.GetRankSprite(Singleton<RankManager>.m_sInstance.m_iRankDone + 1 + m_iRankOffset);
            m_oRankImage.gameObject.SetActive(true);
            m_oText.gameObject.SetActive(true);
        }
        else
        {
            m_oRankImage.gameObject.SetActive(false);
            m_oText.gameObject.SetActive(false);
        }
    }
}
