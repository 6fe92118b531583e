/*
 * Runs the task panel: one TaskItem row per active monster in a list view, plus a line of column
 * titles, one per task group, all drawn from a shared pool. RefreshCharacterList rebuilds all of
 * it on show, on a monster's death, on a monster's situation or control change, and after a
 * priority change made by dragging a column title. Global stop and restart act on every active
 * monster and then only refresh the rows' visuals. Subscriptions made in OnEnable are removed in
 * OnDisable.
 */
using UnityEngine;
using TMPro;
using System.Collections.Generic;

public class TaskPanel : InGamePanel {
    public GameListView m_oCharacterTask;
    public PoolManager m_oPoolManagerTaskItem;

    public GameObject m_oFirstTaskItem;

    public GameObject m_oScrollEndSpacer;

    public GameObject m_oTaskTitleAnchor;

    public float m_fDeltaWidthTaskTitle;
    private float m_fTitleDecalTemp;

    public GameObject m_oGeneralButtonStopAll;
    public GameObject m_oGeneralButtonRestartAll;

    public override void OnEnable() {
        base.OnEnable();
        Show();
        Monster.m_oMonsterDied += OnMonsterDie;

        Character.m_oOnChangeSituationCallback += OnCharacterChangeSituationOrControl;
        CharacterAI.m_oOnGlobalControlChangeCallback += OnCharacterChangeSituationOrControl;

    }

    public override void OnDisable() {
        base.OnDisable();
        Hide();
        Monster.m_oMonsterDied -= OnMonsterDie;

        Character.m_oOnChangeSituationCallback -= OnCharacterChangeSituationOrControl;
        CharacterAI.m_oOnGlobalControlChangeCallback -= OnCharacterChangeSituationOrControl;
    }

    public override void Show() {
        base.Show();
        RefreshCharacterList();
    }

    public void OnCharacterChangeSituationOrControl(Character oCharacter) {
        // Only monsters get rows, so other characters' changes are ignored.
        if (oCharacter is Monster) {
            RefreshCharacterList();
        }
    }

    public void OnMonsterDie(Monster oMonster) {
        RefreshCharacterList();
    }

    public void RefreshCharacterList() {
        // Each rebuild starts from an emptied list view and, when the pool is initialised, a freed
        // pool.
        m_oCharacterTask.RemoveAllItem();

        // recreate element
        if (m_oPoolManagerTaskItem.m_bInit) {
            m_oPoolManagerTaskItem.FreeAll();

            foreach (Monster k in Monster.m_sMonsterActiveList) {
                GameObject oSim = null;

                oSim = m_oPoolManagerTaskItem.GetFreeGameObject(0);
                // SetGUIPool must come before SetCharacter, which pulls the row's cells from that
                // pool.
                oSim.GetComponent<TaskItem>().SetGUIPool(m_oPoolManagerTaskItem);
                oSim.GetComponent<TaskItem>().SetCharacter(k);
                oSim.GetComponent<TaskItem>().SetTaskPanel(this);
                m_oCharacterTask.AddITem(oSim);
            }
        }

        // titre colonne
        InitTitle();

        // Titles follow the reversed priority order, matching the cell order inside each TaskItem.
        List<TaskManager.TaskGroupType> oTaskPriorityList = new List<TaskManager.TaskGroupType>(TaskManager.m_sTaskManager.GetTaskGroupTypeListInPriorityOrder());
        oTaskPriorityList.Reverse();

        foreach (TaskManager.TaskGroupType oTaskGroup in oTaskPriorityList) {
            AddColumnTitle(oTaskGroup, TaskManager.m_sTaskManager.GetTakDescription(oTaskGroup));
        }

        m_oCharacterTask.ResetScrollBegin();

        // Moving the spacer to the last sibling keeps it after everything added during this
        // rebuild.
        m_oScrollEndSpacer.transform.SetAsLastSibling();
    }

    private void InitTitle() {
        // Column offsets restart at zero on every rebuild.
        m_fTitleDecalTemp = 0f;
    }

    private void AddColumnTitle(TaskManager.TaskGroupType oTaskGroupType, LocalizeEnum eDescriptionOverlay) {
        string sTitle = TaskManager.m_sTaskManager.GetTakGroupName(oTaskGroupType);
        GameObject poTitleColumn = m_oPoolManagerTaskItem.GetFreeGameObject(2);
        // The title is parented before Init, so its drag handle, activated in Init, can find its
        // drag master through its ancestors.
        poTitleColumn.transform.SetParent(transform, false);
        // Each title sits at the anchor shifted right by the running offset; with
        // m_fDeltaWidthTaskTitle at 80, titles land at +0, +80, +160 and so on.
        poTitleColumn.transform.localPosition = m_oTaskTitleAnchor.transform.localPosition + new Vector3(m_fTitleDecalTemp, 0f, 0f);
        poTitleColumn.GetComponent<TaskTypeTitle>().Init(this,TaskManager.m_sTaskManager.IsTaskGroupInRoom(oTaskGroupType),sTitle, eDescriptionOverlay, TaskManager.m_sTaskManager.GetTaskGroupImage(oTaskGroupType), oTaskGroupType);
        m_fTitleDecalTemp += m_fDeltaWidthTaskTitle;
    }

    public void StopAllTask() {
        foreach(Monster oMonster in Monster.m_sMonsterActiveList) {
            oMonster.m_oCharaterAI.StopAllTask();
        }

        // Only refreshes the start/stop look of existing rows; nothing is rebuilt.
        RefreshTaskStartedItem();
    }

    public void RestartAllTask() {
        foreach (Monster oMonster in Monster.m_sMonsterActiveList) {
            oMonster.m_oCharaterAI.RestartAllTask();
        }
        RefreshTaskStartedItem();
    }

    public void RefreshTaskStartedItem() {
        TaskItem[] oTaskItemList = m_oCharacterTask.GetComponentsInChildren<TaskItem>();
        foreach (TaskItem oTaskItem in oTaskItemList) {
            oTaskItem.RefreshCharacterStopAllTask();
        }
    }

    public void ChangeTaskGroupPriority(TaskManager.TaskGroupType oTaskGroupType, int iModifIdex) {
        // The offset is added to the group's current priority, so priority 4 with offset -2
        // becomes 2. The whole panel is then rebuilt so titles and cells follow the new order.
        TaskManager.m_sTaskManager.SetTaskGroupPriority(oTaskGroupType, TaskManager.m_sTaskManager.GetTaskGroupPriority(oTaskGroupType) + iModifIdex);
        RefreshCharacterList();
    }
}
