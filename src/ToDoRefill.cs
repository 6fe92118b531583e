/*
 * Manages refill and reload tasks, ordered by a sub-priority that is set per object type. Each
 * type's priority lives in m_oSubTaskPrioritySave, which is saved next to the task list and gets a
 * NORMAL entry the first time an unknown type is looked up. AddTask stamps a new task with its
 * type's priority and re-sorts the list. Cancels and AfterLoad also re-sort, so the order that
 * TaskToDo walks follows the priorities after these steps. SetSubPriority changes the stored
 * priority for a type and updates that type's existing tasks in place.
 */
using System;
using System.Collections.Generic;

public class ToDoRefill : ToDoTaskManager
{
    public static ToDoRefill m_sToDoRefill = null;

    void Awake()
    {
        m_sToDoRefill = this;
    }

    void OnDestroy()
    {
        m_sToDoRefill = null;
    }


    /// <summary>
    /// Sub-priority per object type. A type missing from this dictionary counts as NORMAL, and
    /// GetTaskPriorityForRefill adds it the first time it is looked up.
    /// </summary>
    private Dictionary<ObjectOnMapType, TaskManager.SubTaskPriority> m_oSubTaskPrioritySave = new Dictionary<ObjectOnMapType, TaskManager.SubTaskPriority>();

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        Newtonsoft.Json.Linq.JArray l_oJsonArray = new Newtonsoft.Json.Linq.JArray();
        // The dictionary is written as an array of objects, each with an "ObjectOnMapType" field
        // and a "SubTaskPriority" field. GetData reads back this same shape.
        oData.Add("oSubTaskPrioritySaveList", l_oJsonArray);

        foreach (var oItemKey in m_oSubTaskPrioritySave)
        {
            Newtonsoft.Json.Linq.JObject l_oDataSubTask = new Newtonsoft.Json.Linq.JObject();
            l_oDataSubTask["ObjectOnMapType"] = Newtonsoft.Json.Linq.JToken.FromObject(oItemKey.Key);
            l_oDataSubTask["SubTaskPriority"] = Newtonsoft.Json.Linq.JToken.FromObject(oItemKey.Value);
            l_oJsonArray.Add(l_oDataSubTask);
        }
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        // The dictionary is cleared first, so a load replaces the stored priorities rather than
        // merging into them. If the key is absent, the dictionary stays empty and every type falls
        // back to NORMAL on lookup.
        m_oSubTaskPrioritySave.Clear();

        Newtonsoft.Json.Linq.JToken l_oToken;
        if (oData.TryGetValue("oSubTaskPrioritySaveList", out l_oToken))
        {
            var l_oSubTaskList = l_oToken as Newtonsoft.Json.Linq.JArray;

            for (int iElt = 0; iElt < l_oSubTaskList.Count; ++iElt)
            {
                var l_oSubTaskData = l_oSubTaskList[iElt] as Newtonsoft.Json.Linq.JObject;

                // For each entry, the locals start at NO_OBJECT and NORMAL before GetDataVerif
                // receives them by ref.
                var l_oObjectOnMapType = ObjectOnMapType.NO_OBJECT;
                l_oSubTaskData.GetDataVerif<ObjectOnMapType>("ObjectOnMapType", ref l_oObjectOnMapType);

                var l_oSubTaskPriority = TaskManager.SubTaskPriority.NORMAL;
                l_oSubTaskData.GetDataVerif<TaskManager.SubTaskPriority>("SubTaskPriority", ref l_oSubTaskPriority);

                // Dictionary.Add throws on a repeated type. AddData writes one entry per key, so
                // its own output contains no repeats.
                m_oSubTaskPrioritySave.Add(l_oObjectOnMapType, l_oSubTaskPriority);
            }
        }
    }

    public override void AddTask(ToDoTask oTask)
    {
        base.AddTask(oTask);

        // A task takes the priority of its refill object's type if it has a refill object, and
        // otherwise the priority of its reload object's type. With neither, it keeps the value it
        // already holds, which is NORMAL by default.
        if ((oTask as ToDoTaskRefill).m_oRefillObject != null)
        {
            (oTask as ToDoTaskRefill).m_oSubTaskPriority = GetTaskPriorityForRefill( (oTask as ToDoTaskRefill).m_oRefillObject.GetObjectOnMapAttach().GetObjectOnMapType());
        }
        else if((oTask as ToDoTaskRefill).m_oReloadObject != null)
        {
            (oTask as ToDoTaskRefill).m_oSubTaskPriority = GetTaskPriorityForRefill((oTask as ToDoTaskRefill).m_oReloadObject.GetObjectOnMapAttach().GetObjectOnMapType());
        }

        // The list is re-sorted after every add because TaskToDo hands out the first eligible task
        // in list order.
        SortBysSubPriority();
    }

    public void RemoveRefill(ObjectOnMapFuncRefill oRefillObject)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRefill).m_oRefillObject == oRefillObject)
            {
                CancelTask(oLocalToDoTask);
                // The list is sorted again after the removal. The break is required because
                // CancelTask has changed the list being enumerated.
                SortBysSubPriority();
                break;
            }
        }
    }

    public void RemoveReload(ObjectOnMapFuncReload oReloadObject)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRefill).m_oReloadObject == oReloadObject)
            {
                CancelTask(oLocalToDoTask);
                SortBysSubPriority();
                // CancelTask has changed the enumerated list, so the loop must stop here.
                break;
            }
        }
    }

    public int GetTaskIDForRefill(ObjectOnMapFuncRefill oRefillObject)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRefill).m_oRefillObject == oRefillObject)
            {
                return oLocalToDoTask.m_iID;                
            }
        }

        return -1;
    }

    public int GetTaskIDForRefill(ObjectOnMapFuncReload oReloadObject)
    {
        foreach (ToDoTask oLocalToDoTask in m_oTodoTaskList)
        {
            if ((oLocalToDoTask as ToDoTaskRefill).m_oReloadObject == oReloadObject)
            {
                return oLocalToDoTask.m_iID;
            }
        }

       return -1;      
    }

    /// <summary>
    /// This lookup also seeds the table. An unknown type is stored as NORMAL and returned, so
    /// AddData will write it out afterwards.
    /// </summary>
    public TaskManager.SubTaskPriority GetTaskPriorityForRefill(ObjectOnMapType oType)
    {
        if (!m_oSubTaskPrioritySave.ContainsKey(oType))
        {
            m_oSubTaskPrioritySave.Add(oType, TaskManager.SubTaskPriority.NORMAL);
            return TaskManager.SubTaskPriority.NORMAL;
        }
        return m_oSubTaskPrioritySave[oType];
    }

    public override void AfterLoad()
    {
        base.AfterLoad();

        SortBysSubPriority();
    }

    /// <summary>
    /// Stores the priority for oType, then copies it onto every existing task whose refill or
    /// reload object is of that type.
    /// </summary>
    public void SetSubPriority(TaskManager.SubTaskPriority oSubTaskPriority, ObjectOnMapType oType)
    {
        if (!m_oSubTaskPrioritySave.ContainsKey(oType))
        {
            m_oSubTaskPrioritySave.Add(oType, oSubTaskPriority);
        } else
        {
            m_oSubTaskPrioritySave[oType] = oSubTaskPriority;
        }

        foreach (var oLocalToDoTask in m_oTodoTaskList)
        {
            ToDoTaskRefill l_oToDoTaskRefill = oLocalToDoTask as ToDoTaskRefill;

            // A task can match through either of its objects. The null checks stop a task that has
            // only one of the two set from throwing.
            if ((l_oToDoTaskRefill.m_oRefillObject != null && l_oToDoTaskRefill.m_oRefillObject.GetObjectOnMapAttach().GetObjectOnMapType() == oType) ||
                (l_oToDoTaskRefill.m_oReloadObject != null && l_oToDoTaskRefill.m_oReloadObject.GetObjectOnMapAttach().GetObjectOnMapType() == oType))

            {
                l_oToDoTaskRefill.m_oSubTaskPriority = oSubTaskPriority;
            }
        }
    }

    public void SortBysSubPriority()
    {
        // Sorts ascending by the enum's underlying value, so tasks whose sub-priority compares
        // lower come first in TaskToDo. List.Sort is not stable, so tasks of equal priority may
        // swap places on each sort.
        m_oTodoTaskList.Sort((x, y) => (x as ToDoTaskRefill).m_oSubTaskPriority.CompareTo((y as ToDoTaskRefill).m_oSubTaskPriority));
    }
}
