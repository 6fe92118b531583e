/*
 * Moves a character through one work job. On start it claims a to-do task from a manager that the
 * subclass supplies, walks to the task position, calls the subclass's DoWork on arrival and then
 * reports the task done. Each State value is also the arrival id passed to GoTo, so an arrival
 * only counts while its phase is still current. An interrupt or an unreachable target hands the
 * claimed task back to the manager. Saving stores the claimed task's ID, so ResumeEndLoad can
 * claim that same task again through StartTask.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class TaskWatchWork : TaskWatchJob
{
	/// <summary>
	/// These values are cast to int and used as GoTo arrival ids, so reordering them changes what
	/// CallbackArrived compares.
	/// </summary>
	protected enum State
	{
		STOP,
		GO_WORK,
		DO_WORK,
		DONE
	}

	protected ToDoTask m_oToDoTask;

	protected FollowPathMove m_oFollowPathMove;

	protected Monster m_oMonster;

	protected State m_eState = State.STOP;

	public abstract bool TaskCanceled();

	public abstract ToDoTaskManager GetToDoTaskManager();

	public abstract Vector3 GetToDoTaskPosition();

	public abstract void DoWork();

	public TaskWatchWork(Character oCharacter)
		: base(oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;
		m_oMonster = oCharacter as Monster;
	}

	public override void StartTask()
	{
		base.StartTask();
		// Any saved or preset ID other than -1 forces that exact task; otherwise the manager picks
		// a task for this character.
		if (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1)
		{
			m_oToDoTask = GetToDoTaskManager().ForceTakeTask(m_oActionInfo.m_iTaskToDoID);
		}
		else
		{
			m_oToDoTask = GetToDoTaskManager().TaskToDo(m_oCharacter);
		}
		if (m_oToDoTask == null)
		{
			StopTask();
		}
		else
		{
			GetToDoTaskManager().TakeCareOf(m_oToDoTask, this);
			// Checked after TakeCareOf, so a task reported cancelled is still closed through
			// TaskDone and StopTask without any walking.
			if (TaskCanceled())
			{
				SetState(State.DONE);
				return;
			}
			initPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
			SetState(State.GO_WORK);
		}
	}

	public void CallbackArrived(int iGoToId)
	{
		// An arrival left over from an earlier phase carries a different id and is ignored.
		State state = (State)iGoToId;
		if (state == m_eState)
		{
			switch (m_eState)
			{
			case State.GO_WORK:
				SetState(State.DO_WORK);
				break;
			case State.DO_WORK:
			case State.STOP:
			case State.DONE:
				break;
			}
		}
	}

	protected void SetState(State eState)
	{
		m_eState = eState;
		switch (m_eState)
		{
		case State.GO_WORK:
			GoTo(GetToDoTaskPosition(), (int)m_eState);
			break;
		case State.DO_WORK:
			DoWork();
			break;
		case State.DONE:
			GetToDoTaskManager().TaskDone(m_oToDoTask);
			StopTask();
			break;
		}
	}

	public override void AddData(JObject oData)
	{
		if (m_oActionInfo == null)
		{
			m_oActionInfo = new ActionInfo();
		}
		if (m_oToDoTask != null)
		{
			m_oActionInfo.m_iTaskToDoID = GetToDoTaskManager().GetTaskID(m_oToDoTask);
		}
		else
		{
			m_oActionInfo.m_iTaskToDoID = -1;
		}
		base.AddData(oData);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
	}

	public override void ResumeEndLoad()
	{
		StartTask();
	}

	public override bool IsTaskStoped()
	{
		return m_eState == State.DONE || m_eState == State.STOP;
	}

	public override void DefaultCantReach(Vector3 oTargetPosition)
	{
		if (!IsTaskStoped() && GetToDoTaskManager() != null)
		{
			GetToDoTaskManager().ReleaseTaskBlocked(m_oToDoTask, m_oCharacter);
		}
		base.DefaultCantReach(oTargetPosition);
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		RemoveProgressionGUI();
		StopPath(m_oFollowPathMove, CallbackArrived, DefaultCantReach);
		if (!IsTaskStoped() && GetToDoTaskManager() != null)
		{
			GetToDoTaskManager().ReleaseTaskNotFinished(m_oToDoTask);
		}
		m_oToDoTask = null;
		m_eState = State.STOP;
	}

	public override bool IsTaskActive()
	{
		return base.IsTaskActive() && (GetToDoTaskManager().TaskToDo(m_oCharacter) != null || (m_oActionInfo != null && m_oActionInfo.m_iTaskToDoID != -1));
	}
}
