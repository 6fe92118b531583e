using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TMPro;

/// <summary>
/// Manages the research GUI window (named "inventory") at the right hand side
/// 管理右側的研究GUI窗口（名為“庫存”）
/// </summary>
public class ResearchPanel : InGamePanel
{
    #region Public variables

    /// <summary>
    /// The research panel (named: "inventory") in ui_game
    /// ui_game中的研究面板（名為：“庫存”）
    /// </summary>
    public static ResearchPanel m_sResearchPanel;

    public GameObject m_oResearchRoot;

    /// <summary>
    /// The right panel that contain all the research info 
    /// 包含所有研究信息的右面板
    /// </summary>
    public GameObject m_oRightPanelRoot;

    /// <summary>
    /// Text that display the name 
    /// <summary>
    /// 顯示名稱的文本
    /// </summary>
    public TextMeshProUGUI m_oSelectedResearchNameText;

    /// <summary>
    /// Text that display the description
    /// <summary>
    /// 顯示描述的文本
    /// </summary>
    public TextMeshProUGUI m_oSelectedResearchDescriptionText;

    /// <summary>
    /// The image display for new unlocked research
    /// 新研究解鎖的圖像顯示
    /// </summary>
    public Image m_oSelectedResearchItemIcon;

    /// <summary>
    /// List of the icon display for new unlocked research
    /// 列出了新解鎖研究的圖標顯示
    /// </summary>
    public GameObject[] m_oUnlockIcons;

    /// <summary>
    /// The research launch button
    /// 研究啟動按鈕
    /// </summary>
    public GameObject m_oResearchButton;

    /// <summary>
    /// The cancel research button
    /// 取消研究按鈕
    /// </summary>
    public GameObject m_oCancelResearchButton;

    /// <summary>
    /// The text that display when the research is done
    /// 研究完成時顯示的文本
    /// </summary>
    public GameObject m_oReseachDoneText;

    /// <summary>
    /// The cost of the research
    /// 研究成本
    /// </summary>
    public CraftListGUI m_oSelectedCraftListGUI;

    /// <summary>
    /// Reference of the selected research GUI element
    /// 參考所選研究GUI元素
    /// </summary>
    [HideInInspector]
    public ResearchItem m_oSelectedResearchItem;

    /// <summary>
    ///  ResearchItem components list of the children in m_oResearchRoot
    /// ResearchItem組件m_oResearchRoot中子元素的列表
    /// </summary>
    private ResearchItem[] m_oResearchItemList;

    /// <summary>
    /// Holders of the GUI elements that display the icons.
    /// 顯示圖標的GUI元素的持有者。
    /// </summary>
    private List<ObjectOnMapIcon> m_oIconList = new List<ObjectOnMapIcon>();

    public GaugeResource m_oBasicResearchPoint;

    public GaugeResource m_oAdvancedResearchPoint;

    public GameObject m_BasicResearchPointsText;

    public GameObject m_AdvancedResearchPointsText;

    public TextMeshProUGUI m_NeedMakeResearchPointText;

    /// <summary>
    /// A messagebox GUI with text: Please goes to ironNerd desk to make research points.
    /// <summary>
    /// 帶有文本的消息框GUI：請到ironNerd桌面進行研究點。
    /// </summary>
    public InGamePanel m_oMessageBox;
    public Sprite m_oSpriteResearchBenchBasic;
    public Sprite m_oSpriteResearchBenchAdvanced;
    #endregion
    #region Private variable
    /// <summary>
    /// Research config that tells us if an item is unlocked or not.
    /// 研究配置告訴我們是否解鎖項目。
    /// </summary>
    private ResearchType m_eSelectedResearchType = ResearchType.NO_RESEARCH;
    #endregion
    #region Unity API
    // Use this for initialization
    public void Awake()
    {
        // Static handle, set in Awake and cleared in OnDestroy.
        ResearchPanel.m_sResearchPanel = this;
    }

    private void Start()
    {

    }

    public void OnDestroy()
    {
        ResearchPanel.m_sResearchPanel = null;
    }

    public override void OnEnable()
    {
        base.OnEnable();
        // Showing and hiding follow enable and disable, so toggling the GameObject also runs Show
        // and Hide.
        Show();
        if (m_oSelectedResearchItem != null)
        {
            OnItemSelect(m_oSelectedResearchItem);
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        Hide();
        // Unlock icons taken for the last selection are deactivated when the panel is disabled.
        ClearIconList();
    }
    #endregion
    #region Private and Public API
    /// <summary>
    /// Clears the researchToob icon, "ToobInset", to be empty
    /// 清除researchToob圖標，“ToobInset”，為空
    /// </summary>
    public void ClearIconList()
    {
        foreach (ObjectOnMapIcon oResearchItem in m_oIconList)
        {
            oResearchItem.gameObject.SetActive(false);
        }
        // The list is emptied so the same icons are not deactivated twice on the next clear.
        m_oIconList.Clear();
    }

    /// <summary>
    /// Makes the necessary initialization for all ResearchItem GUI in the children list
    /// 為子元素列表中的所有ResearchItem GUI進行必要的初始化
    /// </summary>
    public void InitItems()
    {
        foreach (ResearchItem oResearchItem in m_oResearchItemList)
        {
            oResearchItem.InitItem(this);
        }
    }

    /// <summary>
    /// Refresh Items on the Research panel in the second tab by the upside arrow.
    /// <summary>
    /// 通過向上箭頭刷新第二個選項卡中的“研究”面板上的項目。
    /// </summary>
    public void RefreshItemsDisplayed()
    {
        foreach (ResearchItem oResearchItem in m_oResearchItemList)
        {
            oResearchItem.RefreshDisplay();
        }
    }

    /// <summary>
    /// Conditional display of the start and cancel radio buttons in the research side panel, "Inventory"
    /// 條件性顯示研究側面板中的開始和取消單選按鈕，“庫存”
    /// </summary>
    public void RefreshButtonsDisplayed()
    {
        // Start is shown only when the research is not waiting, not done and not locked. Cancel is
        // shown only while it is waiting.
        m_oResearchButton.SetActive(!ResearchManager.m_sResearchManager.IsResearchWaitingForResources(m_eSelectedResearchType) && !ResearchManager.IsResearchDone(m_eSelectedResearchType) && !ResearchManager.m_sResearchManager.IsResearchLocked(m_eSelectedResearchType));
        m_oCancelResearchButton.SetActive(ResearchManager.m_sResearchManager.IsResearchWaitingForResources(m_eSelectedResearchType));
        m_oReseachDoneText.SetActive(ResearchManager.IsResearchDone(m_eSelectedResearchType));
        // The message priority is: waiting, then enough points, then not enough points. The
        // message is hidden once the research is done.
        if (!ResearchManager.IsResearchDone(m_eSelectedResearchType))
        {
            m_NeedMakeResearchPointText.gameObject.SetActive(true);
            if (ResearchManager.m_sResearchManager.IsResearchWaitingForResources(m_eSelectedResearchType))
            {
                m_NeedMakeResearchPointText.text = ScriptLocalization.RESEARCH_RESEARCH_POINT;
            }
            else if (ResearchManager.m_sResearchManager.EnoughPointForResearch(m_eSelectedResearchType))
            {
                m_NeedMakeResearchPointText.text = ScriptLocalization.RESEARCH_ENOUGH_POINT;
            }
            else
            {
                m_NeedMakeResearchPointText.text = ScriptLocalization.RESEARCH_NEED_RESEARCH_POINT;
            }

        }
        else
        {
            m_NeedMakeResearchPointText.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Selects a GUI that will add a description to this in UI panel
    /// 選擇一個GUI，將在UI面板中添加描述
    /// </summary>
    /// <param name="oNewResearchItemSelected">The GUI that is selected to add to the UI panel (right side of the UI box)</param>
    public void OnItemSelect(ResearchItem oNewResearchItemSelected)
    {
        m_oSelectedResearchItem = oNewResearchItemSelected;

        m_oRightPanelRoot.SetActive(true);

        // Throws if the selected type has no config.
        ResearchConfig oResearchConfig = ResearchManager.m_sResearchManager.m_oResearchConfigList[m_oSelectedResearchItem.m_eResearchType];
        m_oSelectedResearchNameText.text = ScriptLocalization.GeTerm(oResearchConfig.m_eTitle);
        m_oSelectedResearchDescriptionText.text = oResearchConfig.GetDescription();
        m_oSelectedResearchItemIcon.sprite = oResearchConfig.m_oIcon;
        m_oSelectedResearchItemIcon.preserveAspect = true;
        m_eSelectedResearchType = m_oSelectedResearchItem.m_eResearchType;

        RefreshButtonsDisplayed();

        List<ObjectOnMapType> oUnlockList = ResearchManager.m_sResearchManager.GetUnlockList(m_oSelectedResearchItem.m_eResearchType);

        // The previous selection's icons are cleared before the slots are refilled, so none stay
        // under the slots.
        ClearIconList();

        // The slot count caps what is shown. Unlocks beyond m_oUnlockIcons.Length are not
        // displayed, and a null list hides every slot.
        for (int iIndex = 0; iIndex < m_oUnlockIcons.Length; iIndex++)
        {

            if (oUnlockList != null && (iIndex < oUnlockList.Count))
            {
                m_oUnlockIcons[iIndex].SetActive(true);
                ObjectOnMapIcon oObjectOnMapIcon = ObjectOnMapIcons.m_sObjectOnMapIcons.GetFreeGameObject((int)oUnlockList[iIndex], true).GetComponent<ObjectOnMapIcon>();
                oObjectOnMapIcon.HideAllText();
                oObjectOnMapIcon.SetGUI();
                oObjectOnMapIcon.SetObjectOnMapType(oUnlockList[iIndex], true, false);
                // SetParent with false keeps local values, so position and scale are reset
                // afterwards to fit the slot.
                oObjectOnMapIcon.transform.SetParent(m_oUnlockIcons[iIndex].transform, false);
                oObjectOnMapIcon.transform.localPosition = Vector3.zero;
                oObjectOnMapIcon.transform.localScale = Vector3.one;
                m_oIconList.Add(oObjectOnMapIcon);
            }
            else
            {
                m_oUnlockIcons[iIndex].SetActive(false);
            }
        }

        CraftList m_oBasicResearchPointList = new CraftList();
        m_oBasicResearchPointList.Add(ObjectOnMapType.RESEARCH_POINT_BASIC, oResearchConfig.m_iBasicPointsCost);

        CraftList m_oAdvancedResearchPointList = new CraftList();
        m_oAdvancedResearchPointList.Add(ObjectOnMapType.RESEARCH_POINT_ADVANCED, oResearchConfig.m_iAdvancedPointsCost);
        m_oBasicResearchPoint.SetResource(m_oBasicResearchPointList);
        m_oAdvancedResearchPoint.SetResource(m_oAdvancedResearchPointList);
        // A gauge is hidden when its cost is zero.
        m_oBasicResearchPoint.gameObject.SetActive(oResearchConfig.m_iBasicPointsCost > 0);
        m_oAdvancedResearchPoint.gameObject.SetActive(oResearchConfig.m_iAdvancedPointsCost > 0);

        // Refreshes all items so the selection frame moves to the new item.
        RefreshItemsDisplayed();
    }

    /// <summary>
    /// Starts the research on the research side panel, "Inventory".
    /// 開始在研究辅助面板上進行研究，“庫存”。
    /// </summary>
    public void StartResearch()
    {
        // A locked research is ignored without any message.
        if (!ResearchManager.m_sResearchManager.IsResearchLocked(m_eSelectedResearchType))
        {
            ResearchManager.m_sResearchManager.SetNewResearch(m_eSelectedResearchType);
            m_oSelectedResearchItem.RefreshDisplay();
            RefreshButtonsDisplayed();
            RefreshItemsDisplayed();

            // If neither research-point to-do list holds a task, the message box asks the player
            // to produce points.
            if (ToDoCraftResearchPointsBasic.m_sToDoCraftResearchPointsBasic.m_oTodoTaskList.Count == 0 && ToDoCraftResearchPointsAdvanced.m_sToDoCraftResearchPointsAdvanced.m_oTodoTaskList.Count == 0)
            {
                m_oMessageBox.Show();
            }
        }
    }

    private void ClosingMessageBox()
    {
        m_oMessageBox.Hide();
    }

    /// <summary>
    /// Cancels the selected research
    /// 取消选中的研究
    /// </summary>
    public void CancelResearch()
    {
        // Cancels whatever research is current, not necessarily the selected one. The refresh that
        // follows needs a selected item.
        ResearchManager.m_sResearchManager.CancelCurrentResearch();
        m_oSelectedResearchItem.RefreshDisplay();
        RefreshButtonsDisplayed();
    }

    #endregion
    #region Override
    /// <summary>
    /// Display the research GUI in the window "inventory".
    /// 在窗口“庫存”中顯示研究GUI。
    /// </summary>
    public override void Show()
    {
        base.Show();

        // Items are collected once, on the first Show. GetComponentsInChildren skips inactive
        // objects by default, so items that are inactive at that moment are never included.
        if (m_oResearchItemList == null)
        {
            m_oResearchItemList = m_sResearchPanel.transform.GetComponentsInChildren<ResearchItem>();
        }

        m_oSelectedCraftListGUI.gameObject.SetActive(true);
        // The right panel shows only after something has been selected.
        m_oRightPanelRoot.SetActive(m_eSelectedResearchType != ResearchType.NO_RESEARCH);
        InitItems();
        RefreshItemsDisplayed();
        RefreshButtonsDisplayed();



    }

    public override void Hide()
    {
        base.Hide();
        m_oRightPanelRoot.SetActive(false);
    }
    #endregion
}
