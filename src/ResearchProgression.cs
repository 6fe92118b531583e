using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Affects the fill amount of the UI image. The progress bar
/// 影響UI圖像的填充量。進度條
/// </summary>
public class ResearchProgression : MonoBehaviour
{
    #region Public variables

    /// <summary>
    /// This image is the progress bar. The filled part is what we want to control
    /// <summary>
    /// 此图像是进度条。填充部分是我们想要控制的
    /// </summary>
    public Image m_oProgressionFill;
    #endregion
    #region Private variables
    /// <summary>
    /// Object that holds the progression data
    /// <summary>
    /// 包含進度數據的對象
    /// </summary>
    private ObjectOnMapResearch m_oObjectResearch;
    #endregion
    #region Unity API
    private void OnEnable()
    {
        // The bar resets to empty on enable until SetObjectOnMapResearch supplies a value.
        m_oProgressionFill.fillAmount = 0.0f;
    }
    #endregion
    #region Public API
    /// <summary>
    /// The ObjectOnMapResearch of this GUI element
    /// 此GUI元素的ObjectOnMapResearch
    /// </summary>
    public void SetObjectOnMapResearch(ObjectOnMapResearch oObjectResearch)
    {
        m_oObjectResearch = oObjectResearch;
        m_oProgressionFill.fillAmount = m_oObjectResearch.m_fResearchingProgression;
    }

    /// <summary>
    /// Continuously refreshing the barometer by the research progression factor (m_fResearchingProgression)
    /// 通過研究進展因素（m_fResearchingProgression）不斷刷新氣壓計
    /// </summary>
    private void Update()
    {
        // Polls every frame once a research object is set. The reference is never cleared, so
        // polling continues while the component is enabled.
        if (m_oObjectResearch != null)
        {
            m_oProgressionFill.fillAmount = m_oObjectResearch.m_fResearchingProgression;
        }
    }
    #endregion
}
