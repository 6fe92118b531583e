/*
 * Builds and keeps one character's row in the task panel: name, head portrait, idle label, token
 * counter, one toggle cell per task group and a start/stop control. SetGUIPool must run before
 * SetCharacter, because SetCharacter takes its cells (pool type 1) and its start/stop control
 * (type 3) from that pool. It then lays them out to the right of the token counter. Cell clicks
 * come back through OnTaskPriorityItemClick, which spends or returns a token against the
 * character's limit and passes the change to the character's AI, whose task change callback keeps
 * the idle label current.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using TMPro;

public class TaskItem : MonoBehaviour {
    private Character m_oCharacter;
    public TextMeshProUGUI m_oRowTitle;
    public PoolManager m_oTaskItemPool;
    public TaskItemToken m_oTokenTotalAvailableGUI;
    private TaskItemStartStop m_oTaskItemStartStop;
    private TaskPanel m_oTaskPanel;
    public Image m_oHeaderImage;
    public TextMeshProUGUI m_oTextHead;
    public MoodInfo m_oMoodInfo;

    /// <summary>
    /// One slot per task group, so the priority list walked in SetCharacter must not hold more
    /// entries than m_icNbTaskGroup.
    /// </summary>
    private TaskPriorityItem[] m_oTaskPriorityItem = new TaskPriorityItem[TaskManager.m_icNbTaskGroup];

    public void SetGUIPool(PoolManager oTaskItemPool) {
        m_oTaskItemPool = oTaskItemPool;
    }

    public void SetTaskPanel(TaskPanel oTaskPanel) {
        m_oTaskPanel = oTaskPanel;
    }

    /// <summary>
    /// Hands type 1 pooled objects back through FreeObjectType and detaches from the character, so
    /// the AI callback no longer reaches a disabled row.
    /// </summary>
    private void OnDisable() {
        if (m_oTaskItemPool != null) {
            m_oTaskItemPool.FreeObjectType(1);
        }
        if (m_oCharacter!=null) {
            m_oCharacter.m_oCharaterAI.m_oOnTaskChangeCallBack -= OnChangeTask;
        }
    }

    public void SetCharacter(Character oCharacter) {
        // Unsubscribing from the previous character first keeps a reused row from reacting to two
        // characters at once.
        if (m_oCharacter != null) {
            m_oCharacter.m_oCharaterAI.m_oOnTaskChangeCallBack -= OnChangeTask;
        }
        m_oCharacter = oCharacter;

        m_oCharacter.m_oCharaterAI.m_oOnTaskChangeCallBack += OnChangeTask;

        m_oRowTitle.text = m_oCharacter.GetFirstName();

        tk2dSpriteDefinition oSpriteDef =oCharacter.m_oCharacterDisplay.m_oHead.GetCurrentSpriteDef();
        // The portrait is a new sprite covering the whole source texture of the head's current
        // sprite definition, pivoted on the centre of its untrimmed bounds.
        m_oHeaderImage.sprite = Sprite.Create(oSpriteDef.sourceTexture2D, new Rect(0, 0, oSpriteDef.sourceTexture2D.width,oSpriteDef.sourceTexture2D.height), oSpriteDef.GetUntrimmedBounds().center);

        UpdateLifeIdle();

        // Used tokens are the number of watched enabled task groups; the total is the character's
        // maximum.
        m_oTokenTotalAvailableGUI.SetNbToken(m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Count, m_oCharacter.m_oCharacterCarac.m_iMaxTaskTokenAvailabe.GetIntValue());

        RectTransform oTokenRect = m_oTokenTotalAvailableGUI.GetComponent<RectTransform>();

        // oDecal is the next free x position: the counter's x plus its width. Each placed cell
        // moves it on by that cell's width, so a counter at x 0, width 40, with cells 30 wide puts
        // the cells at 40, 70, 100 and the start/stop control after the last one.
        Vector3 oDecal = new Vector3(oTokenRect.localPosition.x + oTokenRect.sizeDelta.x, oTokenRect.localPosition.y, oTokenRect.localPosition.z);

        List<TaskManager.TaskGroupType> oTaskPriorityList = new List<TaskManager.TaskGroupType>(TaskManager.m_sTaskManager.GetTaskGroupTypeListInPriorityOrder());
        // Reversed so the cells follow the same order as the column titles, which TaskPanel also
        // builds from the reversed priority list.
        oTaskPriorityList.Reverse();

        int i = 0;
        foreach(TaskManager.TaskGroupType oTaskGroup in oTaskPriorityList) {
            m_oTaskPriorityItem[i] = m_oTaskItemPool.GetFreeGameObject(1).GetComponent<TaskPriorityItem>();
            oTokenRect = m_oTaskPriorityItem[i].gameObject.GetComponent<RectTransform>();
            oTokenRect.SetParent(transform, false);
            oTokenRect.localPosition = oDecal;
            oDecal = new Vector3(oTokenRect.localPosition.x + oTokenRect.sizeDelta.x, oTokenRect.localPosition.y, oTokenRect.localPosition.z);

            // A cell starts enabled when its group is already in the character's watched set.
            m_oTaskPriorityItem[i].Init(m_oCharacter, this, oTaskGroup,oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Contains(oTaskGroup));

            i++;
        }

        m_oTaskItemStartStop = m_oTaskItemPool.GetFreeGameObject(3).GetComponent<TaskItemStartStop>();
        m_oTaskItemStartStop.Init(oCharacter, this);
        m_oTaskItemStartStop.GetComponent<RectTransform>().SetParent(transform,false);
        m_oTaskItemStartStop.GetComponent<RectTransform>().localPosition = oDecal;

        // Applies the stopped-state look once every cell and the start/stop control exist.
        RefreshCharacterStopAllTask();

        m_oMoodInfo.SetCharacter(oCharacter);
    }

    public void OnTaskPriorityItemClick(TaskPriorityItem eTaskPriorityItem) {
        // Enabling needs a free token, meaning the used count is below the maximum. With a maximum
        // of 3 and 3 used, nothing changes and the counter flashes its warning instead. Enabling a
        // group while all the character's tasks are stopped also restarts them.
        if (!eTaskPriorityItem.IsTaskUserEnable()) {
            if(m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Count < m_oCharacter.m_oCharacterCarac.m_iMaxTaskTokenAvailabe.GetIntValue()) {
                eTaskPriorityItem.SetTaskUserEnable(true);
                m_oCharacter.m_oCharaterAI.SetTaskUserActive(eTaskPriorityItem.GetTaskGroup(), true);
                if (m_oCharacter.m_oCharacterVital.m_bAllTaskStopped) {
                    OnClickStopRestartTask();
                }
            } else {
                m_oTokenTotalAvailableGUI.StartWarningNoTokenAnymore();
            }
        } else {
            eTaskPriorityItem.SetTaskUserEnable(false);
            m_oCharacter.m_oCharaterAI.SetTaskUserActive(eTaskPriorityItem.GetTaskGroup(), false);
        }
        // The count is read again after the AI call, so the counter shows whatever
        // SetTaskUserActive left in the watched set.
        m_oTokenTotalAvailableGUI.SetNbToken(m_oCharacter.m_oCharacterVital.m_oWatchedTaskEnable.Count, m_oCharacter.m_oCharacterCarac.m_iMaxTaskTokenAvailabe.GetIntValue());
    }

    public void OnChangeTask(Character oCahracter, Task oTask) {
        UpdateLifeIdle();
    }

    private void UpdateLifeIdle() {
        // The localized idle label is visible only while the AI reports DontWork.
        if (m_oCharacter.m_oCharaterAI.DontWork()) {
            m_oTextHead.gameObject.SetActive(true);
            m_oTextHead.text = ScriptLocalization.GeTerm(LocalizeEnum.GUI_CHARACTER_IDLE);
        } else {
            m_oTextHead.gameObject.SetActive(false);
        }
    }

    public void OnClickStopRestartTask() {
        if (m_oCharacter.m_oCharacterVital.m_bAllTaskStopped) {
            m_oCharacter.m_oCharaterAI.RestartAllTask();
        } else {
            m_oCharacter.m_oCharaterAI.StopAllTask();
        }
        RefreshCharacterStopAllTask();
    }

    public void RefreshCharacterStopAllTask() {
        // Cells are found among the row's children rather than through m_oTaskPriorityItem;
        // m_oTaskItemStartStop must already have been set by SetCharacter.
        TaskPriorityItem[] oTaskPRioItemArray = GetComponentsInChildren<TaskPriorityItem>();
        foreach(TaskPriorityItem oItemPrio in oTaskPRioItemArray) {
            oItemPrio.RefreshCharacterStopAllTask();
        }
        m_oTaskItemStartStop.RefreshCharacterStopAllTask();
    }
}
