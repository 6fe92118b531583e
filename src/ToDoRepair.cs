/*
 * Manages repair tasks behind the static m_sToDoRepair, which Awake sets and OnDestroy clears.
 * Each task is tied by reference to one ObjectOnMapFuncDestructible. AddUnique adds a task only
 * when none exists yet for that destructible, lookups and cancels match on the same reference, and
 * AfterLoad removes tasks whose destructible could not be found.
 */
using System.Collections.Generic;
using UnityEngine;

public class ToDoRepair : ToDoTaskManager
{
    public static ToDoRepair m_sToDoRepair = null;

    void Awake()
    {
        m_sToDoRepair = this;
    }

    void OnDestroy()
    {
        m_sToDoRepair = null;
    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        for(int iZone = m_oTodoTaskList.Count - 1; iZone >= 0; --iZone)
        {
            ToDoTaskRepair l_oToDoTask = m_oTodoTaskList[iZone] as ToDoTaskRepair;
            if (l_oToDoTask != null && l_oToDoTask.m_oDestructible == null)
            {
                m_oTodoTaskList.Remove(l_oToDoTask);
            }
        }     
    }

    public void RemoveRepair(ObjectOnMapFuncDestructible oDestructible)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRepair).m_oDestructible == oDestructible)
            {
                CancelTask(oLocalToDoTask);
                // CancelTask has changed the enumerated list, so the loop must break.
                break;
            }
        }
    }

    public int GetTaskIDForRepair(ObjectOnMapFuncDestructible oDestructible)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRepair).m_oDestructible == oDestructible)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        // No task exists for this destructible. That is treated as an assertion failure, and -1 is
        // returned.
        Error.Assert(false);

        return -1;
    }

    public void AddUnique(ObjectOnMapFuncDestructible oDestructible)
    {
        bool l_bfound = false;

        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRepair).m_oDestructible == oDestructible)
            {
                l_bfound = true;
                break;
            }
        }

        // The new task takes its ID from the global counter in its constructor. It goes through
        // AddTask, so any override of AddTask runs.
        if (!l_bfound)
        {
            ToDoTaskRepair NewTask = new ToDoTaskRepair();
            NewTask.m_oDestructible = oDestructible;
            AddTask(NewTask);
        }
    }
}
