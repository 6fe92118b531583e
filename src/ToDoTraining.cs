/// <summary>
/// Manages training tasks behind the static m_sToDoTrainingh, which Awake sets and OnDestroy
/// clears. Each task is matched to its ObjectOnMapTrainingBasic by reference. GetTaskIDForTraining
/// returns the first match's ID or -1, and RemoveCraft cancels the first task for the given
/// machine.
/// </summary>
public class ToDoTraining : ToDoTaskManager
{
    public static ToDoTraining m_sToDoTrainingh = null;

    void Awake()
    {
        m_sToDoTrainingh = this;
    }

    void OnDestroy()
    {
        m_sToDoTrainingh = null;
    }

    public int GetTaskIDForTraining(ObjectOnMapTrainingBasic oTraining)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskTraining).m_oTrainingMachin == oTraining)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        return -1;
    }

    public void RemoveCraft(ObjectOnMapTrainingBasic oTraining)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskTraining).m_oTrainingMachin == oTraining)
            {
                CancelTask(oLocalToDoTask);
                // CancelTask has changed the enumerated list, so the loop must stop.
                break;
            }
        }
    }
}
