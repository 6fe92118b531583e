/*
 * Keeps one character's tasks, chooses which of them runs on each update, and saves or restores
 * that choice as JSON. UpdateTaskSystem refreshes every task's priority, starts the next queued
 * order, and switches the running task when another has strictly higher priority or the running
 * one has stopped. Orders, missions and events are tasks that must already be in the active list;
 * starting one stops it, re-arms it with an ActionInfo and tags its priority type. Saved
 * references name a task by its exact type and its index among tasks of that type, so a loading
 * pool must hold the same tasks in the same order. ResolveRef acts only on tasks whose state the
 * last GetData restored.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public class TaskPool {
	
	/// <summary>
	/// Signature for listeners told that the pending order queue changed; the pool passes itself.
	/// </summary>
	public delegate  void  OnTaskOrderQueue (TaskPool  oTaskPool );
	
	/// <summary>
	/// The running task; UpdateTaskSystem picks and starts one whenever this is null.
	/// </summary>
	public Task m_oCurrentTask;
	/// <summary>
	/// Last task started as an order; UpdateOrderQueue pulls a queued order only while this is
	/// null.
	/// </summary>
	public Task m_oCurrentOrder;
	/// <summary>
	/// Last task started as a mission; StopCurrentMission deactivates it but leaves this reference
	/// set.
	/// </summary>
	public Task m_oCurrentMission;
	public Task m_oPreviousTask;
	
	/// <summary>
	/// Called by AddTaskOrderQueue, RemoveTaskOrderQueue, ClearTaskOrderQueue and UpdateOrderQueue
	/// after they change the queue.
	/// </summary>
	public TaskPool.  OnTaskOrderQueue m_oOnTaskOrderQueueCallback;

	/// <summary>
	/// Invoked from UpdateTaskSystem when the running task is found already stopped at the start of
	/// an update.
	/// </summary>
	public ToolExt.SimpleCallBack m_oTaskFinishedCallBack;
	/// <summary>
	/// Invoked after a preempting task or a replacement for a stopped task starts, but not after
	/// the very first start.
	/// </summary>
	public ToolExt.SimpleCallBack m_oTaskStartCallBack;
	
	/// <summary>
	/// Every task owned by the pool; list order decides which task GetTask returns for a type and
	/// the same-type indexes used in saves.
	/// </summary>
	private List<Task> m_oActiveTaskList = new List<Task>();
	/// <summary>
	/// Scratch list, cleared on each call to GetHighestPriorityTask, that holds the tasks tied for
	/// top priority.
	/// </summary>
	private List<Task> m_oTaskListSearchPriority = new List<Task>();
	public Character m_oCharacter = null;
	
	/// <summary>
	/// Pending orders in first-in, first-out order, each with the ActionInfo to start it with.
	/// </summary>
	private List<TaskOrderQueue> m_oTaskOrderQueue = new List<TaskOrderQueue>();
	
	//store task that wait for save/load game
	private List<Task> m_oTaskGetDataNeedResolveRef = new List<Task>();

    public HashSet<Task> m_oUrgencyTask = new HashSet<Task>();

    public TaskPool()
	{
	
	}
	
	/// <summary>
	/// Scans the active tasks for the highest GetTaskPriority value and picks at random among ties;
	/// inactive tasks are never chosen.
	/// </summary>
	public Task GetHighestPriorityTask()
	{
		m_oTaskListSearchPriority.Clear();
		float fHighestPriority = 0;
		float fDeltaToEqual = 0;
		for (int i = 0; i < m_oActiveTaskList.Count; i++ )
		{
			Task oNextTask = m_oActiveTaskList[i];
			if (oNextTask.IsTaskActive())
			{
				fDeltaToEqual = oNextTask.GetTaskPriority();
				// The Count check takes the first active task whatever its priority, so tasks
				// whose priorities are all negative still yield a winner even though the running
				// maximum starts at 0.
				if (fDeltaToEqual > fHighestPriority || m_oTaskListSearchPriority.Count == 0)
				{
					fHighestPriority = fDeltaToEqual;
					m_oTaskListSearchPriority.Clear();
					m_oTaskListSearchPriority.Add(m_oActiveTaskList[i]);
				}
				else if (fDeltaToEqual == fHighestPriority)
				{
					// Equal priorities accumulate: with priorities 2, 5, 5 the list ends up
					// holding the two tasks at 5.
					m_oTaskListSearchPriority.Add(m_oActiveTaskList[i]);
				}
			}
		}

        // Logs the owning character's name when no task was active, just before the assert reports
        // it.
        if (m_oTaskListSearchPriority.Count == 0)
        {
            Debug.Log("character name " + m_oCharacter.name);
        }

		Error.Assert(m_oTaskListSearchPriority.Count > 0);

		// Random.Range with int arguments excludes the upper bound, so with two tied tasks it
		// returns index 0 or 1 with equal chance.
		return m_oTaskListSearchPriority[UnityEngine.Random.Range(0, m_oTaskListSearchPriority.Count)];
	}

    public void AddUrgencyTask(Task oTask)
    {
        m_oUrgencyTask.Add(oTask);
    }

    public void AddTask(Task oTask)
	{
		// The task's back-reference is set to this pool so it belongs here.
		m_oActiveTaskList.Add(oTask);
		oTask.SetTaskPool(this);
	}

    public void AddTask(Task oTask, float fStamina)
    {
        m_oActiveTaskList.Add(oTask);
        oTask.SetTaskPool(this);
        oTask.m_fStaminaNeeded = fStamina;
    }

    /// <summary>
    /// Stops a still-running task before detaching it, then clears every current reference that
    /// points at it so the update loop never resumes a removed task.
    /// </summary>
    public void RemoveTask(Task oTask)
	{
		if (!oTask.IsTaskStoped())
			oTask.StopTask();

		m_oActiveTaskList.Remove(oTask);
		oTask.SetTaskPool(null);
		
		if (m_oCurrentTask == oTask)
			m_oCurrentTask = null;
		if (m_oCurrentOrder == oTask)
			m_oCurrentOrder = null;
		if (m_oCurrentMission == oTask)
			m_oCurrentMission = null;
	}
	
	/// <summary>
	/// For each mission in another pool, copies its state into this pool's first task of the exact
	/// same type; the other pool's current mission also becomes this pool's current mission.
	/// </summary>
	public void TransferMission(TaskPool oPoolOrigin)
	{
		foreach (Task oOldPoolTask in oPoolOrigin.m_oActiveTaskList)
		{
			if (oOldPoolTask is TaskMission)
			{
				TaskMission oNewMissionTask = GetTask(oOldPoolTask.GetType()) as TaskMission;
				(oOldPoolTask as TaskMission).CopyMissionState(oNewMissionTask);

				if (oOldPoolTask == oPoolOrigin.m_oCurrentMission)
				{
					// The fresh ActionInfo gets a copy of the old mission's info, or stays default
					// when the old mission had none.
					ActionInfo oActionInfo = new ActionInfo();
					if (oOldPoolTask.m_oActionInfo != null)
						oActionInfo.CopyFrom(oOldPoolTask.m_oActionInfo);
					
					// Passing false stops this pool's existing current mission without resetting
					// it.
					StartMission(oNewMissionTask.GetType(), oActionInfo, false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Priorities are refreshed first so the choice below sees this update's values, and the queue
	/// is drained before choosing so a newly started order can compete at once.
	/// </summary>
	public void UpdateTaskSystem(float fDeltaTime)
	{
		for (int i = 0; i < m_oActiveTaskList.Count; i++)
			m_oActiveTaskList[i].UpdatePriority(fDeltaTime);

		UpdateOrderQueue();

        if (m_oCurrentTask == null)
        {
            m_oPreviousTask = m_oCurrentTask;
            // First selection: the starting task gets no m_oTaskStartCallBack call.
            m_oCurrentTask = GetHighestPriorityTask();
            m_oCurrentTask.StartTask();
        }
        else
        {
            if (m_oCurrentTask.IsTaskStoped())
            {
                if (m_oTaskFinishedCallBack != null)
                    m_oTaskFinishedCallBack();
            }

            Task oUpdateHighestPriorityTask = GetHighestPriorityTask();
            // Only a strictly higher priority preempts: a challenger at 4 replaces a running task
            // at 3, but a tie at 3 leaves the running task in place.
            if (oUpdateHighestPriorityTask != null && oUpdateHighestPriorityTask.GetTaskPriority() > m_oCurrentTask.GetTaskPriority())
            {
                m_oPreviousTask = m_oCurrentTask;
                if (!m_oCurrentTask.IsTaskStoped())
                    m_oCurrentTask.StopTask();

                m_oCurrentTask = oUpdateHighestPriorityTask;
                m_oCurrentTask.StartTask();

                if (m_oTaskStartCallBack != null)
                    m_oTaskStartCallBack();
            }

            // A task that stopped on its own is replaced within this same update; the queue is
            // checked again first so a pending order can start before the replacement is picked.
            if (m_oCurrentTask.IsTaskStoped())
            {
                UpdateOrderQueue();

                m_oPreviousTask = m_oCurrentTask;
                m_oCurrentTask = GetHighestPriorityTask();

                if (m_oCurrentTask != null)
                {
                    m_oCurrentTask.StartTask();
                }
                if (m_oTaskStartCallBack != null)
                    m_oTaskStartCallBack();
            }
        }
	}
	
	/// <summary>
	/// Starts at most one queued order per call, and only while no order is current;
	/// StartTaskAsOrder sets m_oCurrentOrder, so the next entry waits until that reference is
	/// cleared.
	/// </summary>
	public void UpdateOrderQueue()
	{
		if (m_oCurrentOrder == null && m_oTaskOrderQueue.Count > 0)
		{
			
			TaskOrderQueue oTaskQueue = m_oTaskOrderQueue.ElementAt(0);
			StartTaskAsOrder(oTaskQueue.m_oTask, oTaskQueue.m_oActionInfo);

			// The entry is removed after it starts, and the callback runs after that so listeners
			// see the shorter queue.
			m_oTaskOrderQueue.RemoveAt(0);

			if (m_oOnTaskOrderQueueCallback != null)
				m_oOnTaskOrderQueueCallback(this);
		}
	}

    /// <summary>
    /// Stops the running task, ends an active mission, drops the current references and the queue,
    /// then resets every task; the queue is cleared without firing m_oOnTaskOrderQueueCallback.
    /// </summary>
    public void Clean()
    {
        if (m_oCurrentTask != null && !m_oCurrentTask.IsTaskStoped())
            m_oCurrentTask.StopTask();

        if (m_oCurrentMission != null && m_oCurrentMission.IsTaskActive())
        {
            if(m_oCurrentMission is TaskMission)
                (m_oCurrentMission as TaskMission).EndMission();
        }


        m_oCurrentTask = null;
        m_oCurrentOrder = null;
        m_oCurrentMission = null;
        m_oTaskOrderQueue.Clear();
        
        
        foreach(Task oTask in m_oActiveTaskList)
        {
            oTask.Reset();
        }
        
    }

    /// <summary>
    /// Same teardown as Clean, except that only TaskOrderPower tasks are reset; all other tasks
    /// keep their state.
    /// </summary>
    public void CharacterRevivedClean()
    {
        if (m_oCurrentTask != null && !m_oCurrentTask.IsTaskStoped())
            m_oCurrentTask.StopTask();

        if (m_oCurrentMission != null && m_oCurrentMission.IsTaskActive())
        {
            if (m_oCurrentMission is TaskMission)
                (m_oCurrentMission as TaskMission).EndMission();
        }


        m_oCurrentTask = null;
        m_oCurrentOrder = null;
        m_oCurrentMission = null;
        m_oTaskOrderQueue.Clear();


        foreach (Task oTask in m_oActiveTaskList)
        {
            if(oTask is TaskOrderPower)
                oTask.Reset();
        }
    }

    /// <summary>
    /// Exact type match only: a subclass of oTaskType is not found, and with several tasks of one
    /// type the earliest in the list is returned.
    /// </summary>
    public Task GetTask(Type oTaskType)
	{
		for (int i = 0; i < m_oActiveTaskList.Count; i++)
		{

			if (oTaskType == m_oActiveTaskList[i].GetType())
				return m_oActiveTaskList[i];
		}

		return null;
	}
	
	/// <summary>
	/// Uses an is test, so subclasses of T are included, in list order.
	/// </summary>
	public List<T> GetTasksList<T>() where T: class
	{
		List<T> oReturnList = new List<T>();
		for (int i = 0; i < m_oActiveTaskList.Count; i++)
		{
			if (m_oActiveTaskList[i] is T)
				oReturnList.Add(m_oActiveTaskList[i] as T);
		}
		
		return oReturnList;
	}
	
	/// <summary>
	/// Exact type match in list order; AddTaskData and GetTaskData rely on this order for same-type
	/// indexes.
	/// </summary>
	public List<Task> GetTasksList(Type oTaskType)
	{
		List<Task> oReturnList = new List<Task>();
		for (int i = 0; i < m_oActiveTaskList.Count; i++)
		{
			if (oTaskType == m_oActiveTaskList[i].GetType())
				oReturnList.Add(m_oActiveTaskList[i]);
		}
		
		return oReturnList;
	}
	
	public void StartOrder(Type OrderTaskType, ActionInfo oActionInfo)
	{
		Task oTaskOrder = GetTask(OrderTaskType);
		StartOrder(oTaskOrder, oActionInfo);
	}
	
	/// <summary>
	/// Stops any order that is still running, then starts oTask as the new order.
	/// </summary>
	public void StartOrder(Task oTask, ActionInfo oActionInfo)
	{
		if (oTask != null)
		{
			if (m_oCurrentOrder != null && !m_oCurrentOrder.IsTaskStoped())
				m_oCurrentOrder.StopTask();

			// Marking a watch task as forced keeps its IsTaskActive true even when the user has
			// disabled it; TaskWatch.OnTaskInterrupt clears the flag again.
			if (oTask is TaskWatch)
				(oTask as TaskWatch).m_bIsUserForceOrder = true;

			StartTaskAsOrder(oTask, oActionInfo);
			
		}
		else
		{
			Error.AssertText(false, "Can't start order, task not found : " + oTask);		
		}
	}
	
	public void StartMission(Type OrderTaskType, ActionInfo oActionInfo)
	{
		StartMission(OrderTaskType, oActionInfo, true);
	}

    /// <summary>
    /// The current mission is stopped before the new one starts, so only one task holds the mission
    /// role; with bResetCurrentMission false its state is left as it is.
    /// </summary>
    public void StartMission(Type OrderTaskType, ActionInfo oActionInfo, bool bResetCurrentMission)
    {
        Task oTaskOrder = GetTask(OrderTaskType);
        if (oTaskOrder != null)
        {
            StopCurrentMission(bResetCurrentMission);
            StartTaskAsMission(oTaskOrder, oActionInfo);
        }
        else
        {
            Error.AssertText(false, "Can't start order, task not found : " + OrderTaskType.ToString());
        }
    }

    /// <summary>
    /// Resets the mission only when asked and still active, but always marks it not started and
    /// inactive.
    /// </summary>
    public void StopCurrentMission(bool bResetCurrentMission)
    {
        if(m_oCurrentMission != null)
        {
            if (bResetCurrentMission)
                if (m_oCurrentMission.IsTaskActive())
                    m_oCurrentMission.Reset();

            m_oCurrentMission.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.NOT_STARTED;
            m_oCurrentMission.m_bIsActive = false;
        }
    }
	
	/// <summary>
	/// Starts the first task of the exact type as an event; unlike orders and missions, no
	/// reference to it is kept.
	/// </summary>
	public void ActiveEvent(Type EventTask, ActionInfo oActionInfo)
	{
		Task oTaskEvent = GetTask(EventTask);
		
		if (oTaskEvent != null)
		{
			StartTaskAsEvent(oTaskEvent, oActionInfo);
		}
		else
		{
			Error.AssertText(false, "Can't start, event not found : " + EventTask);		
		}
	}

    public void ActiveMission()
    {

    }

	public void SetAllMissionPause(bool bInPause)
	{
		for (int i = 0; i < m_oActiveTaskList.Count; i++ )
		{
			if (m_oActiveTaskList[i] is TaskMission)
				if(bInPause)
					(m_oActiveTaskList[i] as TaskMission).PauseMission();
				else
					(m_oActiveTaskList[i] as TaskMission).UnPauseMission();	
		}
	}
	
	/// <summary>
	/// Stops the first task of the exact type if it is running; it stays in the pool and can be
	/// chosen again.
	/// </summary>
	public void StopTask(Type TaskType)
	{
		Task oTaskOrder = GetTask(TaskType);
		if (oTaskOrder != null)
		{
			if (!oTaskOrder.IsTaskStoped())
				oTaskOrder.StopTask();
		}
	}
	
	/// <summary>
	/// Stops the task without clearing m_oCurrentTask; the next UpdateTaskSystem sees it stopped
	/// and picks a replacement.
	/// </summary>
	public void StopCurrentTask()
	{
		if(m_oCurrentTask != null)
			m_oCurrentTask.StopTask();
	}
	
	/// <summary>
	/// Shared start step: stopping first makes a running task restart with the new ActionInfo, and
	/// the assert checks that the task belongs to this pool.
	/// </summary>
	private void SetTask(Task oTask, ActionInfo oActionInfo)
	{
		if (!oTask.IsTaskStoped())
			oTask.StopTask();

		oTask.SetActionInfo(oActionInfo);

		oTask.m_bIsActive = true;

	
		Error.Assert(m_oActiveTaskList.Contains(oTask));
	}
	
	protected virtual void StartTaskAsEvent(Task oTaskOnEvent, ActionInfo oActionInfo)
	{
		SetTask(oTaskOnEvent, oActionInfo);
		
		oTaskOnEvent.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.EVENT;
	}
	
	/// <summary>
	/// Watch tasks are tagged WATCH_ORDER and all other tasks ORDER; either way the task becomes
	/// the current order.
	/// </summary>
	protected virtual void StartTaskAsOrder(Task oTaskOrder, ActionInfo oActionInfo)
	{
		SetTask(oTaskOrder, oActionInfo);

        if (oTaskOrder is TaskWatch)
            oTaskOrder.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_ORDER;
        else
            oTaskOrder.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.ORDER;

        m_oCurrentOrder = oTaskOrder;
	}

    /// <summary>
    /// Like StartTaskAsOrder, but tags WATCH_ORDER whatever the task's type.
    /// </summary>
    protected virtual void StartTaskWatchAsOrder(Task oTaskOrder, ActionInfo oActionInfo)
    {
        SetTask(oTaskOrder, oActionInfo);
        oTaskOrder.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.WATCH_ORDER;
        m_oCurrentOrder = oTaskOrder;
    }

	protected virtual void StartTaskAsMission(Task oTaskMission, ActionInfo oActionInfo)
	{
		SetTask(oTaskMission, oActionInfo);

		oTaskMission.m_eTaskCurrentPriorityType = TaskCurrentPriorityType.MISSION;
	
		m_oCurrentMission = oTaskMission;
	}
	
	/// <summary>
	/// Appends to the end of the queue, so the order runs after all earlier entries once no order
	/// is current.
	/// </summary>
	public void AddTaskOrderQueue(Task oTask, ActionInfo oActionInfo)
	{
		m_oTaskOrderQueue.Add(new TaskOrderQueue(oTask, oActionInfo));
		if (m_oOnTaskOrderQueueCallback != null)
			m_oOnTaskOrderQueueCallback(this);
	}
	
	/// <summary>
	/// Removes the entry by reference; an entry not in the queue leaves the queue unchanged, but
	/// the callback still fires.
	/// </summary>
	public void RemoveTaskOrderQueue(TaskOrderQueue oTaskOrderQueue)
	{
		m_oTaskOrderQueue.Remove(oTaskOrderQueue);
		if (m_oOnTaskOrderQueueCallback != null)
			m_oOnTaskOrderQueueCallback(this);
	}
	
	public void ClearTaskOrderQueue()
	{
		m_oTaskOrderQueue.Clear();
		if (m_oOnTaskOrderQueueCallback != null)
			m_oOnTaskOrderQueueCallback(this);
	}
	
	/// <summary>
	/// Returns the live list, so changes made through it bypass the callback.
	/// </summary>
	public List<TaskOrderQueue> GetTaskOrderQueue()
	{
		return m_oTaskOrderQueue;
	}
	
	/// <summary>
	/// Writes three parts: the state of every active task plus the running one, the queued orders
	/// with their ActionInfo, and references to the current task, order and mission.
	/// </summary>
	public virtual void AddData(JObject oData)
	{
		//Add all task info in active list of now for attach value to the right task 
		JArray oActiveTaskList = new JArray();
		oData.Add("ActiveTaskList", oActiveTaskList);

		foreach (Task oTask in m_oActiveTaskList)
		{
			// The running task is saved even when inactive, so its state comes back together with
			// the CurrentTask reference.
			if (oTask.IsTaskActive() || oTask == m_oCurrentTask)
			{
				JObject oTaskObject = new JObject();
				AddTaskData(oTaskObject, oTask, "ActiveTask", true);
				oActiveTaskList.Add(oTaskObject);
			}
		}
		
		if (m_oTaskOrderQueue.Count > 0)
		{
			JArray oQueueTaskList = new JArray();
			oData.Add("TaskQueueList", oQueueTaskList);

			foreach (TaskOrderQueue oTaskQueue in m_oTaskOrderQueue)
			{
				JObject oTaskObject = new JObject();
				// Queue entries store only the task reference, not its state.
				AddTaskData(oTaskObject, oTaskQueue.m_oTask, "TaskQueue", false);
				oTaskQueue.m_oActionInfo.AddData(oTaskObject);

				oQueueTaskList.Add(oTaskObject);

			}
		}

		// A null reference writes no keys, so on load the matching field keeps whatever value it
		// had.
		AddTaskData(oData, m_oCurrentTask, "CurrentTask", false);
		AddTaskData(oData, m_oCurrentOrder, "CurrentOrder", false);
		AddTaskData(oData, m_oCurrentMission, "CurrentMission", false);
	}

    /// <summary>
    /// Writes prefix plus "Type" as the type name and prefix plus "SameTypeIndex" as the position
    /// among tasks of exactly that type; with two TaskWandering tasks in the list, the second gets
    /// index 1. With bGetTaskState the task also writes its own state into the same object.
    /// </summary>
    public void AddTaskData(JObject oData, Task oTask, string sPrefix, bool bGetTaskState)
    {
        if(oTask != null)
        {
            oData[sPrefix + "Type"] = JToken.FromObject("" + oTask.GetType());

            //GET same type task id
            List<Task> oSameTypeTaskList = GetTasksList(oTask.GetType());
            oData[sPrefix + "SameTypeIndex"] = oSameTypeTaskList.IndexOf(oTask);

            if(bGetTaskState)
                oTask.AddData(oData);
        }

    }

	/// <summary>
	/// The reference fields are read only when a saved active list exists; the queue is always
	/// cleared and rebuilt.
	/// </summary>
	public virtual void GetData(JObject oData)
	{
		m_oTaskGetDataNeedResolveRef.Clear();

        JToken oResult;
		if (oData.TryGetValue("ActiveTaskList", out oResult))
		{
            JArray oActiveTaskList = oResult as JArray;
			
			for (int i = 0; i < oActiveTaskList.Count; i++)
			{
				JObject oTaskObject = oActiveTaskList[i] as JObject;

                Task oTask = null;
                // The found task is discarded; the call exists to restore that task's state and
                // register it for ResolveRef.
                GetTaskData(oTaskObject, ref oTask, "ActiveTask", true);
			}

			GetTaskData(oData, ref m_oCurrentTask, "CurrentTask", false);
			GetTaskData(oData, ref m_oCurrentOrder, "CurrentOrder", false);
			GetTaskData(oData, ref m_oCurrentMission, "CurrentMission", false);

		}

		m_oTaskOrderQueue.Clear();

		if (oData.TryGetValue("TaskQueueList", out oResult))
		{
			JArray oQueueTaskList = oResult as JArray;
			
			for (int i = 0; i < oQueueTaskList.Count; i++)
			{
				JObject oTaskObject = oQueueTaskList[i] as JObject;

                Task oTask = null;
			    GetTaskData(oTaskObject, ref oTask, "TaskQueue", false);

				ActionInfo oActionInfo = new ActionInfo();
				oActionInfo.GetData(oTaskObject);
				
				// Each rebuilt entry fires m_oOnTaskOrderQueueCallback once.
				AddTaskOrderQueue(oTask, oActionInfo);
				
			}
		}
	}

    /// <summary>
    /// Maps a saved type name and same-type index back to a task in this pool; if the type key is
    /// missing or the index is out of range, oTask keeps its incoming value.
    /// </summary>
    public void GetTaskData(JObject oData, ref Task oTask, string sPrefix, bool bGetTaskState)
    {
        JToken oResult;
        if (oData.TryGetValue(sPrefix + "Type", out oResult))
        {
            Type oTaskType = Type.GetType(oResult.ToObject<string>());

            //search the same type number it is
            List<Task> oSameTypeTaskList = GetTasksList(oTaskType);

            int iSameTypeIndex = oData[sPrefix + "SameTypeIndex"].ToObject<int>();
            if (iSameTypeIndex < oSameTypeTaskList.Count)
                oTask = oSameTypeTaskList[iSameTypeIndex];

            if (bGetTaskState && oTask != null)
            {
                oTask.GetData(oData);
                m_oTaskGetDataNeedResolveRef.Add(oTask); //to resolve ref on other after Character created everywhere
            }
        }
    }

    /// <summary>
    /// Call after GetData; it runs ResolveRef on each task whose state that load restored.
    /// </summary>
    public void ResolveRef()
    {
        foreach (Task oTask in m_oTaskGetDataNeedResolveRef)
            oTask.ResolveRef();
    }

	/// <summary>
	/// Resumes the running task. For hunters with no active mission, it then starts the first
	/// mission in list order with a fresh ActionInfo for the character.
	/// </summary>
	public void ResumeEndLoad()
	{
		if(m_oCurrentTask != null)
			m_oCurrentTask.ResumeEndLoad();

        if (m_oCharacter.m_eCharacterFamily == CharacterFamily.HUNTER)
        {
            TaskMission oFirstMissionFound = null;

            for (int i = 0; i < m_oActiveTaskList.Count; i++)
            {
                if(m_oActiveTaskList[i] is TaskMission)
                {
                    TaskMission oMission = m_oActiveTaskList[i] as TaskMission;
                    if (oMission.IsTaskActive())
                        return;
                    if (oFirstMissionFound == null)
                        oFirstMissionFound = oMission;
                }
            }

            if(oFirstMissionFound != null)
                StartMission(oFirstMissionFound.GetType(), new ActionInfo(m_oCharacter));
        }
	}

	/// <summary>
	/// One line per task in list order: the running task is tagged Running even if inactive, then
	/// Sleep for inactive tasks and Active for the rest, followed by priority and type.
	/// </summary>
	public string GetDebugList()
	{
		string message = new string(' ', 0);
		
		foreach (Task oTask in m_oActiveTaskList)
		{
			if (m_oCurrentTask == oTask)
				message += "--Running-";
			else if (!oTask.IsTaskActive())
				message += "--Sleep---";
			else
				message += "--Active--";

			message += " priority:" + oTask.GetTaskPriority() + " " + oTask.GetType();
			message += '\n';
		}
		 
		return message;
	}
	
	public string GetDebugCurrentTask()
	{
        if (m_oCurrentTask != null && m_oPreviousTask != null)
        {
            if(m_oCurrentTask is TaskWatchProcessCorps)
                return m_oCurrentTask.GetType() + "  " + (m_oCurrentTask as TaskWatchProcessCorps).m_eProcessingState.ToString() + " Prev: " + m_oPreviousTask.GetType();

            return m_oCurrentTask.GetType() + " Prev: " + m_oPreviousTask.GetType() + "\n" + m_oCurrentTask.GetDebugInfo();
        }
        else if (m_oCurrentTask != null)
            return m_oCurrentTask.GetType() + "\n" + m_oCurrentTask.GetDebugInfo();
        else
            return string.Empty;
	}
}
