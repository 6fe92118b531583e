/*
 * Manages research tasks behind the static m_sToDoResearch, which Awake sets and OnDestroy clears.
 * Each task is matched to its ObjectOnMapResearch by reference. GetTaskIDResearch returns the
 * first match's ID or -1, and RemoveResearch cancels only the first match.
 */
using UnityEngine;

public class ToDoResearch : ToDoTaskManager
{
    public static ToDoResearch m_sToDoResearch = null;

    void Awake()
    {
        m_sToDoResearch = this;
    }

    void OnDestroy()
    {
        m_sToDoResearch = null;
    }

    public int GetTaskIDResearch(ObjectOnMapResearch oObjectOnMapResearch)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskResearch).m_oObjectOnMapResearch == oObjectOnMapResearch)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        return -1;
    }

    public void RemoveResearch(ObjectOnMapResearch oObjectOnMapResearch)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskResearch).m_oObjectOnMapResearch == oObjectOnMapResearch)
            {
                CancelTask(oLocalToDoTask);
                // CancelTask has changed the enumerated list, so the loop must break here.
                break;
            }
        }
    }
}
