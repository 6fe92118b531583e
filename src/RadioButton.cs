using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Class for radio button user interface (UI) selection.
/// 單選用戶介面的類別
/// Requires an OnClick() function & a collider for input click.
/// </summary>
public class RadioButton : MonoBehaviour
{
    #region Public and private values

    /// <summary>
    /// UI GameObject that contains selection state.
    /// Example: A checkbox or blinking cicle UI. To be SetActive( true ) when selection is ON. SetActive( false ) when OFF
    /// 用於表示選定狀態的UI的游戲物體
    /// 範例 : 一個選擇框或者閃爍的周圍的UI。當選定的時候變為 SetActive( true ) 。 反之就SetActive( false )。
    /// </summary>
    public GameObject m_oSelectionUI;

    /// <summary>
    /// Other RadioButon compponents that should not be selected together with this radio button.
    /// 其他不能被和這個單選按鈕一起選定的單選按鈕組合
    /// </summary>
    public List<RadioButton> m_oRadioButtonList_Exclusive;

    /// <summary>
    /// Multiselection possible? Or radiobutton only (OFF on deselect)
    /// 多選是否可能？ 或者只是單選按鈕（選中後關閉）
    /// </summary>
    public bool m_bToggle;

    /// <summary>
    /// Selection state
    /// 現在選定狀態
    /// </summary>
    private bool m_bSelected;

    /// <summary>
    /// Function pointer that is called when selected.
    /// 函數指針，當選定的時候呼叫
    /// </summary>
    public RadioButtonSelected m_oRadioSelectedCallback;
    #endregion
    #region Unity API
    /// <summary>
    /// Applies the stored state again on re-enable. This also deselects the exclusive buttons again
    /// and fires the callback again.
    /// </summary>
    private void OnEnable()
    {
        //Set last save selection state
        //設置上次保存的選擇狀態
        SetSelected(m_bSelected);
    }
    #endregion

    private void OnClick()
    {
        // In toggle mode a click flips the state. Otherwise a click can only select, never
        // deselect.
        if (m_bToggle)
        {
            //Mutiselection
            //If toggle is ON it will activate multiselection, so you can click 2 or more radio butons.
            // 如果 “切換” 為真，那將啟動多選，所以你可以選擇兩個或更多的單選按鈕。
            SetSelected(!m_bSelected);
        }
        else
        {
            //Radio button
            //If toggle is OFF it will select the button, but not deselect button. (like a normal single-selection radio button)
            //如果在OFF的情況下會選定按鈕，但不取消選定的按鈕。 （像一個普通的單一選擇的單選按鈕）
            SetSelected(true);
        }
    }

    #region Public API methods

    /// <summary>
    /// Get selection state.
    /// </summary>
    public bool IsSelected()
    {
        return m_bSelected;
    }

    /// <summary>
    /// Manually set selection state.
    /// (True for selected) 
    /// </summary>
    public void SetSelected(bool bSelected)
    {
        m_bSelected = bSelected;

        //If bSelected is true, it will deselect other buttons (like a normal single-selection radio button)
        //如果 bSelected 是 true，它將取消選中其他按鈕
        if(m_bSelected)
        {
            // Selecting clears every peer through SetSelected(false), which fires each peer's
            // callback. The false path does not loop over peers, so buttons that list each other
            // cannot recurse.
            foreach(RadioButton iRadioButton in m_oRadioButtonList_Exclusive)
            {
                iRadioButton.SetSelected(false);
            }
        }

        // m_oSelectionUI must be assigned, and m_oRadioButtonList_Exclusive must be non-null
        // whenever the button is selected.
        m_oSelectionUI.SetActive(m_bSelected);

        if (m_oRadioSelectedCallback != null)
        {
            // The callback fires on every call, whether the state is true or false and even if it
            // did not change.
            m_oRadioSelectedCallback(this);
        }

    }

    #endregion

    public delegate void RadioButtonSelected(RadioButton oRadioButton);
}
