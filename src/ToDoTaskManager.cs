using System.Collections.Generic;
using UnityEngine;

public class ToDoTaskManager : MonoBehaviour, ISaveLoad
{
    public List<ToDoTask> m_oTodoTaskList = new List<ToDoTask>();

    /// <summary>
    /// Tasks that have had a worker blocked, so that RefreshBlockedTask knows which block sets to
    /// clear. A task blocked twice appears twice here, and clearing it twice does no harm.
    /// </summary>
    public List<ToDoTask> m_oTodoTaskBlocked = new List<ToDoTask>();

    public static List<ToDoTaskManager> m_oToDoTaskManager = new List<ToDoTaskManager>();

    void OnEnable()
    {
        m_oToDoTaskManager.Add(this);
        // This is paired with the unsubscribe in OnDisable, so a disabled manager neither stays
        // registered nor receives topology changes.
        PathFindManager.m_oOnPathfindTopologieChange += TopologieChange;
    }

    void OnDisable()
    {
        m_oToDoTaskManager.Remove(this);
        PathFindManager.m_oOnPathfindTopologieChange -= TopologieChange;
    }

    public virtual void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        // The key includes the concrete type name, so managers of different types write under
        // different keys.
        oData.AddListData(m_oTodoTaskList, "ToDoTaskList_" + this.GetType().ToString());
    }

    public virtual void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        // The list is cleared before reading, so a load replaces it rather than appending to it.
        m_oTodoTaskList.Clear();
        oData.GetListData(ref m_oTodoTaskList, "ToDoTaskList_" + this.GetType().ToString(), false);
    }

    public virtual void AfterLoad()
    {
        foreach (var oToDotask in m_oTodoTaskList)
        {
            oToDotask.AfterLoad();
        }
    }

    public virtual void AddTask(ToDoTask oTask)
    {
        m_oTodoTaskList.Add(oTask);
    }

    public ToDoTask TaskToDo(Character oCharacter)
    {
        // The first match in list order wins, so list order sets the priority among free tasks. A
        // task already held by a Task is skipped.
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if (oLocalToDoTask.m_bTaskTakingCareOf == null && oLocalToDoTask.CanBeDone(oCharacter))
            {
                return oLocalToDoTask;
            }
        }

        return null;
    }

    public ToDoTask ForceTakeTask(int iToDoTaskID)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if (oLocalToDoTask.m_iID == iToDoTaskID)
            {
                // Any Task already on this task is stopped before it is returned. Unlike TaskToDo,
                // this path ignores CanBeDone and blocked workers.
                if (oLocalToDoTask.m_bTaskTakingCareOf != null)
                {
                    oLocalToDoTask.m_bTaskTakingCareOf.StopTask();
                }

                return oLocalToDoTask;
            }
        }

        return null;
    }

    public virtual void TakeCareOf(ToDoTask oToDoTask, Task oTask)
    {
        oToDoTask.m_bTaskTakingCareOf = oTask;
    }

    public virtual void ReleaseTaskNotFinished(ToDoTask oToDoTask)
    {
        // While the map is not loaded, the link to the Task is left as it is.
        if (MapManager.m_bIsMapLoaded)
        {
            oToDoTask.m_bTaskTakingCareOf = null;
        }
    }

    public void ReleaseTaskBlocked(ToDoTask oToDoTask, Character oWorker)
    {
        // This only logs an error. The release still goes ahead during a load.
        if (!MapManager.m_bIsMapLoaded)
        {
            Debug.LogError("CancelTask during load");
        }

        oToDoTask.m_bTaskTakingCareOf = null;
        // Only this worker is barred, through CanBeDone. For example, blocking worker A leaves the
        // task open to worker B, and A can take it again after the next topology change.
        oToDoTask.m_oBlockedWorkers.Add(oWorker);

        m_oTodoTaskBlocked.Add(oToDoTask);
    }

    public void CancelTask(ToDoTask oToDoTask)
    {
        if (!MapManager.m_bIsMapLoaded)
        {
            Debug.LogError("CancelTask during load");
        }

        // The task leaves the list before its worker's Task is stopped.
        m_oTodoTaskList.Remove(oToDoTask);

        if (oToDoTask.m_bTaskTakingCareOf != null)
        {
            oToDoTask.m_bTaskTakingCareOf.StopTask();
        }
    }

    public int GetTaskID(ToDoTask oToDoTaskToFind)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if (oLocalToDoTask == oToDoTaskToFind)
            {
                return oLocalToDoTask.m_iID;
            }
        }

        Error.Assert(false);
        return -1;
    }

    public ToDoTask GetTaskFromId(int iTaskID)
    {
        foreach (ToDoTask l_oToDoTask in m_oTodoTaskList)
        {
            if (l_oToDoTask.m_iID == iTaskID)
            {
                return l_oToDoTask;
            }
        }

        return null;
    }

    /// <summary>
    /// Empties the block set of every task blocked since the last refresh, so those workers can
    /// take those tasks again.
    /// </summary>
    public void RefreshBlockedTask()
    {
        foreach (var oLocalToDoTask in m_oTodoTaskBlocked)
        {
            oLocalToDoTask.m_oBlockedWorkers.Clear();
        }

        m_oTodoTaskBlocked.Clear();
    }

    private void TopologieChange()
    {
        RefreshBlockedTask();
    }

    public  void TaskDone(ToDoTask oToDoTask)
    {
        if (!MapManager.m_bIsMapLoaded)
        {
            Debug.LogError("CancelTask during load");
        }

        // Removed first. The base OnDone then sets the ID to -1, so later ID lookups miss this
        // task.
        m_oTodoTaskList.Remove(oToDoTask);

        oToDoTask.OnDone();
    }
}
