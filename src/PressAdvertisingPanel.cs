using UnityEngine;
using System.Collections;

/// <summary>
/// Game UI panel that manages the advertising campaign selection prior to printing
/// 廣告戰役面板，印刷品前的確認
/// </summary>
public class PressAdvertisingPanel : InGamePanel
{
    /// <summary>
    /// Static handle to the live panel. It is set in Awake and cleared in OnDestroy, so it is null
    /// before Awake runs and after the panel is destroyed.
    /// </summary>
    public static PressAdvertisingPanel m_oPressAdvertisingPanel;
    /// <summary>
    /// Affects the press object GUI
    /// 印刷機 GUI
    /// </summary>
    public GameObject m_oPress;

    /// <summary>
    /// To send the craft command
    /// 建造命令
    /// </summary>
    private ObjectOnMapPress m_oObjectOnMapPress;

    /// <summary>
    /// Affects the duration time per advertising campaign
    /// 負責顯示印刷品等待時間
    /// </summary>
    public DurationGUI m_oDurationGUI;

    /// <summary>
    /// Lets us backup the current time scale of the game while this window is opened
    /// 讓我們在彈出視窗時可以停止遊戲的時間計量
    /// </summary>
    private float m_fTempOldTimeScale = 1.0f;

    #region Unity API

    public void Awake()
    {
        PressAdvertisingPanel.m_oPressAdvertisingPanel = this;
    }

    public void OnDestroy()
    {
        PressAdvertisingPanel.m_oPressAdvertisingPanel = null;
    }
    #endregion

    public override void Show()
    {
        base.Show();
        // SetPress must be called before Show, because m_oObjectOnMapPress is null until then.
        if (m_oObjectOnMapPress.IsCraftingInProgress())
        {
            // While a print is already running, the panel does not offer a new campaign. It opens
            // a message box about the running print and then hides itself.
            MessageBox messageBox = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TEXTBOX).GetComponent<MessageBox>();
            MessageBox.MessageBoxConfig messageBoxConfig = new MessageBox.MessageBoxConfig();
            messageBoxConfig.m_sTitleDisplayed = ScriptLocalization.GUI_OBJECT_DESC_PRESS;
            messageBoxConfig.m_sDescriptionDisplayed = ScriptLocalization.GUI_PRESS_MESSAGE_IN_PROGRESS;
            messageBoxConfig.m_oMessageBoxButtonTag = MessageBoxButton.CANCELBACK_OK;
            // OK cancels the craft queue that has already started. Cancel runs the empty handler,
            // so the print keeps going.
            messageBoxConfig.m_oOnOKYesNextClose = MessageInProgressYesCancelPrint;
            messageBoxConfig.m_oOnCancelNoBack = MessageInProgressNo;
            messageBox.StartMessageBox(messageBoxConfig);
            Hide();
        }
    }

    /// <summary>
    /// Configures the window by propagating the good printing press
    /// 通過設定印刷機配置視窗
    /// </summary>
    /// <param name="oObjectOnMapPress"> Object on the map that produces advertising campaigns</param>
    public void SetPress(ObjectOnMapPress oObjectOnMapPress)
    {
        m_oObjectOnMapPress = oObjectOnMapPress;
        // Only the first recipe's duration is shown, so every campaign is displayed with the time
        // of recipe index 0.
        m_oDurationGUI.SetDuration(oObjectOnMapPress.GetCraftReceip()[0].m_fCraftNeed.m_fTimeInHour);
    }

    /// <summary>
    /// Sents the print command
    /// 傳送印刷命令
    /// </summary>
    /// <param name="eAdvertisingGroup">List of Advertising Campaign</param>
    /// <returns>True if command went good. False if not</returns>
    public bool Print(VictimAdvertising.AdvertisingGroup eAdvertisingGroup)
    {
        // The enum value is used directly as the recipe index, so the AdvertisingGroup order must
        // match the press recipe list. One unit is queued, and the method returns true whatever
        // happens.
        m_oObjectOnMapPress.QueueCrafting((int)eAdvertisingGroup, 1, false);
       
        // The panel is hidden later through a coroutine instead of right away.
        StartCoroutine(HideNextFrame());
        return true;
    }

    public void MessageInProgressYesCancelPrint()
    {
        m_oObjectOnMapPress.CancelCraftQueue(m_oObjectOnMapPress.GetStartedCraftQueue());
    }

    public void MessageInProgressNo()
    {

    }

    private IEnumerator HideNextFrame()
    {
        // Waits two frames before hiding.
        yield return null;
        yield return null;
        Hide();
    }

    public CraftList GetPrice(VictimAdvertising.AdvertisingGroup eAdvertisingGroup)
    {
        // Uses the same enum-to-index mapping as Print, so a group beyond the recipe count is out
        // of range.
        return m_oObjectOnMapPress.GetCraftReceip()[(int)eAdvertisingGroup].m_fCraftNeed;
    }
}
