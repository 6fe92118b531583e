/*
 * Shows one task group cell in a character row: a bonus level text for work groups, a background
 * colour, and a token icon while the player has the group enabled. Background RGB follows the
 * enabled state, and alpha follows the character's stopped state (0.5 or 1). Each refresh keeps
 * the other half, so the two refreshes can run in any order. Clicks go to the owning TaskItem,
 * which decides whether the toggle is allowed and then calls SetTaskUserEnable.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TaskPriorityItem : MonoBehaviour {
    private TaskItem m_oTaskItem;
    [HideInInspector]
    public TaskManager.TaskGroupType m_oCurrentGroup;

    private bool m_bTaskUserEnable;
    public TextMeshProUGUI m_oTextDisplay;

    public Image m_oBackground;
    private Character m_oCharacter;

    private GameObject m_oTokenGUI;

    public Color m_oColorActive;
    public Color m_oColorInactive;

    /// <summary>
    /// The token object is given up whenever the cell is disabled.
    /// </summary>
    public void OnDisable() {
        ClearToken();
    }

    /// <summary>
    /// Deactivates the token object and drops the reference; with no token it does nothing.
    /// </summary>
    private void ClearToken() {
        if (m_oTokenGUI != null) {
            m_oTokenGUI.SetActive(false);
            m_oTokenGUI = null;
        }
    }

    private void AddToken() {
        m_oTokenGUI = GUIProvider.m_sGUIProvider.GetGUIOnInterface(GUIProvider.GUIType.TASK_TOKEN);
        m_oTokenGUI.transform.SetParent(transform, false);
        // Sibling index 0 draws the token before the cell's other children, so it sits behind
        // them.
        m_oTokenGUI.transform.SetSiblingIndex(0);
        m_oTokenGUI.GetComponent<RectTransform>().anchoredPosition = new Vector3(0f, 0f, 0f);
        m_oTokenGUI.GetComponent<Image>().sprite = TaskManager.m_sTaskManager.GetTaskGroupImage(m_oCurrentGroup);
    }

    public void Init(Character oCharacter, TaskItem oTaskItem, TaskManager.TaskGroupType oCurrentGroup, bool bActive) {
        m_bTaskUserEnable = bActive;
        m_oCurrentGroup = oCurrentGroup;
        m_oTaskItem = oTaskItem;
        m_oCharacter = oCharacter;

        // Only work groups show a bonus level; other groups get empty text.
        if (TaskManager.m_sTaskManager.IsTaskGroupWork(oCurrentGroup)) {
            m_oTextDisplay.text = TaskManager.GetTaskLevelBonusToString(oCharacter.GetTaskLevelBonus(oCurrentGroup));
        } else {
            m_oTextDisplay.text = string.Empty;
        }

        RefreshEnableGUI();
        RefreshCharacterStopAllTask();
    }

    private void OnClick() {
        m_oTaskItem.OnTaskPriorityItemClick(this);
    }

    public bool IsTaskUserEnable() {
        return m_bTaskUserEnable;
    }

    public void SetTaskUserEnable(bool bEnable) {
        m_bTaskUserEnable = bEnable;
        RefreshEnableGUI();
    }

    public TaskManager.TaskGroupType GetTaskGroup() {
        return m_oCurrentGroup;
    }

    private void RefreshEnableGUI() {
        if (m_bTaskUserEnable) {
            m_oBackground.color = new Color(m_oColorActive.r, m_oColorActive.g, m_oColorActive.b, m_oBackground.color.a);
            // Clearing first keeps repeated enabling from leaving an earlier token object active.
            ClearToken();
            AddToken();
        } else {
            m_oBackground.color = new Color(m_oColorInactive.r, m_oColorInactive.g, m_oColorInactive.b, m_oBackground.color.a);
            ClearToken();
        }
    }

    public void RefreshCharacterStopAllTask() {
        if (m_oCharacter.m_oCharacterVital.m_bAllTaskStopped) {
            m_oBackground.color = new Color(m_oBackground.color.r, m_oBackground.color.g, m_oBackground.color.b, 0.5f);
            m_oTextDisplay.color = new Color(m_oTextDisplay.color.r, m_oTextDisplay.color.g, m_oTextDisplay.color.b, 0.5f);
        } else {
            m_oBackground.color = new Color(m_oBackground.color.r, m_oBackground.color.g, m_oBackground.color.b, 1f);
            m_oTextDisplay.color = new Color(m_oTextDisplay.color.r, m_oTextDisplay.color.g, m_oTextDisplay.color.b, 1f);
        }
    }
}
