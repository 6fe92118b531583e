using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Simply updates the UI filling amount from percentage.
/// In progression bar implies. So we can control how much of the bar is filled.
/// 
/// 根據進度到時候，或者某一個東西的進度，刷新他進度條的填充多少
/// 例如在進度開始時填充 0% 與進度結束時的時候填充 100%。
/// 或者顯示目前物品口糧滿了多少。 口糧 10/20。
/// </summary>
public class ProgressionGUI : MonoBehaviour
{
    #region Public variables
    /// <summary>
    /// What we want to fill
    /// 想要選擇填充的目標
    /// </summary>
    public Image m_oImageProgression;
    #endregion

    #region Unity API
    private void OnEnable()
    { }
    #endregion

    /// <summary>
    /// Updates the fill progression bar by its 'fillAmount' parameter
    /// 根據給予的數值刷新設定進度條填充
    /// </summary>
    /// <param name="fProgress">Between 0.0f and 1.0f for 0% to 100%</param>
    public void SetProgression(float fProgress)
    {
        // Unity clamps fillAmount to 0..1. A value of 1.3 shows a full bar and -0.2 an empty one.
        // It only has a visible effect when the Image type is Filled.
        m_oImageProgression.fillAmount = fProgress;
    }
}
