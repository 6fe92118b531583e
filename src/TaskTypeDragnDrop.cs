/*
 * Drag handle of a task group column title. It tints the title while dragged and shows one of two
 * drop markers while a title hovers over it. On drop, it turns the hovered zone into a new
 * priority index for the dragged title. TaskTypeTitle converts that index into an offset for
 * TaskPanel, which then rebuilds.
 */
using UnityEngine;

public class TaskTypeDragnDrop : DragnDrop {
    public GameObject m_oLeftDropUI;
    public GameObject m_oRightDropUI;

    public TaskTypeTitle m_oTaskTypeTitle;

    public override void OnEnable() {
        // The master is looked up under this object's grandparent, inactive objects included,
        // before base.OnEnable runs.
        if (transform.parent.parent != null) {
            m_oMaster = transform.parent.parent.GetComponentInChildren<DragnDropMaster>(true);
        }
        base.OnEnable();
    }

    public override void StartDrag() {
        m_oTaskTypeTitle.SetDragColor();
    }

    public override void StopDrag() {
        m_oTaskTypeTitle.SetDefaultColor();
    }

    public override void OnOverDrop(int iZoneIndex) {
        m_oLeftDropUI.SetActive(iZoneIndex == 0);
        m_oRightDropUI.SetActive(iZoneIndex == 1);
    }
    public override void StopOverDrop() {
        m_oLeftDropUI.SetActive(false);
        m_oRightDropUI.SetActive(false);
    }

    public override void Drop(int iZoneIndex) {
        // The dragged title is the one the master recorded as started; this object is the drop
        // target.
        TaskTypeDragnDrop eDragGUI = m_oMaster.m_oDragnDropStarted as TaskTypeDragnDrop;
        if (iZoneIndex == 0) {
            // In zone 0, a title dragged from a higher index lands one past the target, otherwise
            // on the target's index. For example, dragged 4 onto target 1 gives 2, and dragged 0
            // onto target 1 gives 1.
            if (eDragGUI.m_oTaskTypeTitle.m_iIndexTaskGroupInPriority > m_oTaskTypeTitle.m_iIndexTaskGroupInPriority) {
                eDragGUI.m_oTaskTypeTitle.ChangeTaskGroupPriority(m_oTaskTypeTitle.m_iIndexTaskGroupInPriority + 1);
            } else {
                eDragGUI.m_oTaskTypeTitle.ChangeTaskGroupPriority(m_oTaskTypeTitle.m_iIndexTaskGroupInPriority);
            }
        }

        if (iZoneIndex == 1) {
            // Zone 1 mirrors this: dragged 1 onto target 4 gives 3, and dragged 5 onto target 4
            // gives 4.
            if (eDragGUI.m_oTaskTypeTitle.m_iIndexTaskGroupInPriority < m_oTaskTypeTitle.m_iIndexTaskGroupInPriority) {
                eDragGUI.m_oTaskTypeTitle.ChangeTaskGroupPriority(m_oTaskTypeTitle.m_iIndexTaskGroupInPriority - 1);
            } else {
                eDragGUI.m_oTaskTypeTitle.ChangeTaskGroupPriority(m_oTaskTypeTitle.m_iIndexTaskGroupInPriority);
            }
        }
    }
}
