/*
 * Keeps the walking-generator task list as a scene-wide instance reached through m_sToDoPowerWalk,
 * which Awake sets and OnDestroy clears. Tasks are matched to their
 * ObjectOnMapFuncEnergyGeneratorFromWalking by reference, for looking up an ID, for cancelling,
 * and for dropping tasks at load time whose generator did not resolve.
 */
using UnityEngine;

public class ToDoPowerWalk : ToDoTaskManager
{
    public static ToDoPowerWalk m_sToDoPowerWalk = null;

    void Awake()
    {
        m_sToDoPowerWalk = this;
    }

    void OnDestroy()
    {
        m_sToDoPowerWalk = null;
    }

    public void RemovePowerWalk(ObjectOnMapFuncEnergyGeneratorFromWalking oGeneratorFromWalking)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking == oGeneratorFromWalking)
            {
                CancelTask(oLocalToDoTask);
                // CancelTask removes the task from m_oTodoTaskList, so the loop has to stop here.
                // Going on would advance an enumerator over a list that has changed.
                break;
            }
        }
    }

    public int GetTaskIDForPowerWalk(ObjectOnMapFuncEnergyGeneratorFromWalking oGeneratorFromWalking)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking == oGeneratorFromWalking)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        return -1;
    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        // This runs after base.AfterLoad, so each task has already tried to resolve its generator.
        // Tasks left with a null generator are removed.
        m_oTodoTaskList.RemoveAll(x => (x as ToDoTaskPowerWalk).m_oGeneratorFromWalking == null);
    }
}
