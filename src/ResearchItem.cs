using UnityEngine;
using UnityEngine.UI;
using TMPro;
/// <summary>
/// Affects research panel icons.
/// Is part of the research console GUI.
/// Is the presentation of a research in research panel icon.
/// 影響研究面板圖標。
/// 是研究控制台GUI的一部分。
/// 是研究面板圖標中研究的演示。
/// </summary>
public class ResearchItem : MonoBehaviour
{
    #region Public variables

    /// <summary>
    /// The text in => m_oSelectedResearchItem
    /// (The text that is updated from m_oResearchConfig.m_eTitle)
    /// <summary>
    /// 文本在 => m_oSelectedResearchItem
    /// (來自m_oResearchConfig.m_eTitle的文本更新)
    /// </summary>
    public TextMeshProUGUI m_oResearchTitle;

    /// <summary>
    /// Display the cost
    /// 顯示成本
    /// <summary>
    public CraftListGUI m_oSelectedCraftListGUI;

    /// <summary>
    /// The research config that is used to update the text/icon
    /// 用於更新文本/圖標的研究設置
    /// </summary>
    public ResearchConfig m_oResearchConfig;

    /// <summary>
    /// The research type that is used to init the config/update the research type
    /// 用於初始化配置/更新研究類型的研究類型
    /// </summary>
    public ResearchType m_eResearchType;

    /// <summary>
    /// The parent of this ui element, which will deactivate itself if item not unlocked
    /// 此UI元素的父級，如果項目未解鎖，將停用自身
    /// </summary>
    public GameObject m_oLockedUIObject;

    /// <summary>
    /// The color of the text/icon when it's not done, used for lerping value
    /// 文本/圖標未完成時的顏色，用於magging值
    /// </summary>
    public Color oColorNoDone;

    /// <summary>
    /// The color of the text/icon when it's done, used for lerping value
    /// 文本/圖標完成後的顏色，用於magging值
    /// </summary>
    public Color oColorDone;

    /// <summary>
    /// The the color of the Research in progress, used for lerping value
    /// 研究進行的顏色，用於magging值
    /// </summary>
    public Color oColorInProgress;

    /// <summary>
    /// Color background
    /// 背景顏色
    /// </summary>
    public Image m_oBackgroundImage;

    /// <summary>
    /// Background of this UI
    /// 此UI的背景
    /// </summary>
    public Image m_oSelectedBackgroundImage;

    /// <summary>
    /// If the UI is completely initialized
    /// 如果UI已完全初始化
    /// </summary>
    public bool m_bInit;

    /// <summary>
    /// We use this to check if the current research selected is this ui
    /// 我們用它來檢查當前選擇的研究是否為此UI
    /// </summary>
    private ResearchPanel m_oResearchPanel;

    /// <summary>
    /// Display the research icon/text
    /// 顯示研究圖標/文字
    /// </summary>
    public Image m_oSelectedResearchItemIcon;

    /// <summary>
    /// A working rotating gear UI.
    /// <summary>
    /// 工作旋轉齒輪UI。
    /// </summary>
    public GameObject m_oResearchInProgress;

    /// <summary>
    /// A light up green sprite on the lower right of research icon.
    /// <summary>
    /// 在研究圖標的右下方點亮綠色精靈。
    /// </summary>
    public GameObject m_oResearchDone;
    #endregion

    #region Unity API
    private void OnEnable()
    {
        // This is a static event, so every enabled item receives every completion. OnResearchDone
        // filters by the item's own type.
        ResearchManager.m_oResearchDoneCallback += OnResearchDone;

        // The selection frame always starts hidden. RefreshDisplay sets it again from the panel's
        // current selection.
        m_oSelectedBackgroundImage.gameObject.SetActive(false);
    }

    private void OnDisable()
    {
        ResearchManager.m_oResearchDoneCallback -= OnResearchDone;
    }
    #endregion

    #region Private
    /// <summary>
    /// Initialized the UI with the research type
    /// <summary>
    /// 使用研究類型初始化UI
    /// </summary>
    public void SetResearch(ResearchType eResearchType)
    {
        m_eResearchType = eResearchType;
        // The dictionary indexer throws if the type has no config.
        m_oResearchConfig = ResearchManager.m_sResearchManager.m_oResearchConfigList[eResearchType];

        m_oResearchTitle.text = ScriptLocalization.GeTerm(m_oResearchConfig.m_eTitle);
        m_oSelectedResearchItemIcon.sprite = m_oResearchConfig.m_oIcon;
        m_oSelectedResearchItemIcon.preserveAspect = true;

        SetupCraftListGUI();
    }

    private void SetupCraftListGUI()
    {
        CraftList oList = new CraftList();
        oList.Add(ObjectOnMapType.RESEARCH_POINT_BASIC, m_oResearchConfig.m_iBasicPointsCost);
        oList.Add(ObjectOnMapType.RESEARCH_POINT_ADVANCED, m_oResearchConfig.m_iAdvancedPointsCost);
        // Both point costs are added even when one of them is zero.
        m_oSelectedCraftListGUI.SetList(oList, true, CraftListGUI.DisplayType.NEED_4X | CraftListGUI.DisplayType.COST_IN_LICENSE);
    }

    /// <summary>
    /// Called when the GUI is first created
    /// <summary>
    /// 當首次創建GUI時調用
    /// </summary>
    public void InitItem(ResearchPanel oResearchPanel)
    {
        // Only the first call takes effect, and later panel arguments are ignored. It uses the
        // m_eResearchType already stored on the item.
        if (!m_bInit)
        {
            SetResearch(m_eResearchType);
            m_oResearchPanel = oResearchPanel;
            m_bInit = true;
        }
    }

    /// <summary>
    /// Refresh the color of the icon/text/selected background and if it's locked with the current research state
    /// 刷新圖標/文本/選定背景的顏色，如果鎖定當前研究狀態
    /// </summary>
    public void RefreshDisplay()
    {
        // The lock overlay is active exactly while the research is locked.
        m_oLockedUIObject.SetActive(ResearchManager.m_sResearchManager.IsResearchLocked(m_eResearchType));

        if (ResearchManager.IsResearchDone(m_eResearchType))
        {
            m_oResearchTitle.color = oColorDone;
            // A finished research keeps the icon's RGB but drops alpha to 0.5. Any other state
            // restores alpha to 1.
            m_oSelectedResearchItemIcon.color = new Color(m_oSelectedResearchItemIcon.color.r, m_oSelectedResearchItemIcon.color.g, m_oSelectedResearchItemIcon.color.b, 0.5f);

            m_oResearchDone.SetActive(true);

        }
        else
        {
            m_oResearchTitle.color = oColorNoDone;
            m_oSelectedResearchItemIcon.color = new Color(m_oSelectedResearchItemIcon.color.r, m_oSelectedResearchItemIcon.color.g, m_oSelectedResearchItemIcon.color.b, 1f);
            m_oResearchDone.SetActive(false);
        }

        // The waiting-for-resources state drives the in-progress background and the gear.
        if (ResearchManager.m_sResearchManager.IsResearchWaitingForResources(m_eResearchType))
        {
            m_oBackgroundImage.color = oColorInProgress;
            m_oResearchInProgress.SetActive(true);
        }
        else
        {
            m_oBackgroundImage.color = Color.white;
            m_oResearchInProgress.SetActive(false);
        }

        // InitItem must have run first, because m_oResearchPanel is null until then.
        SetSelectedBackground(m_oResearchPanel.m_oSelectedResearchItem == this);

        SetupCraftListGUI();
    }

    /// <summary>
    /// Set selected background image (The display of a square frame picture to show this is selected)
    /// 設置選定的背景圖像（顯示方形框圖片以顯示此選定內容）
    /// </summary>
    public void SetSelectedBackground(bool bValue)
    {
        m_oSelectedBackgroundImage.gameObject.SetActive(bValue);
    }

    /// <summary>
    /// On icon click execute this function
    /// 在圖標點擊執行此功能
    /// </summary>
    public void OnClick()
    {
        ResearchPanel.m_sResearchPanel.OnItemSelect(this);
        // OnItemSelect already refreshes every item, which includes this one's frame. This line
        // sets the frame again after that.
        SetSelectedBackground(true);
    }

    /// <summary>
    /// Called when a research is done
    /// </summary>
    private void OnResearchDone(ResearchType eResearch)
    {
        if (eResearch == m_eResearchType)
        {
            RefreshDisplay();
        }
    }
    #endregion
}
