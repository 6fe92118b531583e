/*
 * Shows one task group's column header with its image and name. In-room groups get the room label
 * on its own line above the name. It also sets the description used by its overlay targets and
 * keeps the group's index in the priority order. The panel fills it through Init, and its drag
 * handle reports a new index, which ChangeTaskGroupPriority turns into an offset for the panel.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class TaskTypeTitle : MonoBehaviour {
    [HideInInspector]
    public OverlayTargetInfo[] m_oOverlayTargetInfo;
    public Image m_oTaskTypeImage;
    public TextMeshProUGUI m_oText;

    public Color m_oColorTaskWork;
    public Color m_oColorTaskInRoom;
    public Color m_oColorTaskDrag;

    public Image[] m_oBackGroundList;

    public TaskManager.TaskGroupType m_oTaskGroupIndex;

    private TaskPanel m_oTaskPanel;
    public GameObject m_oIncreasePriority;
    public GameObject m_oDecreasePriority;
    public int m_iIndexTaskGroupInPriority;
    public TaskTypeDragnDrop m_oTaskTypeDragnDrop;
    private bool m_bInRoom;

    void Awake() {
        // Overlay targets are cached once so every Init can set their description.
        m_oOverlayTargetInfo = GetComponentsInChildren<OverlayTargetInfo>();
    }

    public void Init(TaskPanel oTaskPanel, bool bInRoom, string sTitle, LocalizeEnum eDescriptionOverlay, Sprite oSprite, TaskManager.TaskGroupType oTaskGroupIndex) {
        m_oTaskPanel = oTaskPanel;
        m_oTaskGroupIndex = oTaskGroupIndex;
        m_bInRoom = bInRoom;
        foreach(OverlayTargetInfo o in m_oOverlayTargetInfo) {
            o.m_oEnumLocalize = eDescriptionOverlay;
        }
        m_oTaskTypeImage.sprite = oSprite;
        if (m_bInRoom) {
            m_oText.text = string.Format("{0}\n{1}", ScriptLocalization.TASK_GROUP_TYPE_ROOM, sTitle);
        } else {
            m_oText.text = sTitle;
        }
        SetDefaultColor();
        // FindIndex gives -1 when the group is absent from the priority list.
        m_iIndexTaskGroupInPriority = TaskManager.m_sTaskManager.GetTaskGroupTypeListInPriorityOrder().FindIndex(X => X == oTaskGroupIndex);
        // Activating the drag handle runs its OnEnable, which looks up the drag master through its
        // ancestors.
        m_oTaskTypeDragnDrop.gameObject.SetActive(true);       
    }

    public void SetDefaultColor() {
        if (m_bInRoom) {
            foreach (Image oImage in m_oBackGroundList) {
                oImage.color = m_oColorTaskInRoom;
            }
        } else {
            foreach (Image oImage in m_oBackGroundList) {
                oImage.color = m_oColorTaskWork;
            }
        }
    }

    public void SetDragColor() {
        foreach (Image oImage in m_oBackGroundList) {
            oImage.color = m_oColorTaskDrag;
        }
    }

    public void ChangeTaskGroupPriority(int iNbNewIndex) {
        // Passes the index difference: current index 3 and new index 1 give -2.
        m_oTaskPanel.ChangeTaskGroupPriority(m_oTaskGroupIndex,iNbNewIndex - m_iIndexTaskGroupInPriority);
    }
}
