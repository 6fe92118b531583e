/*
 * Tracks invocation crafting tasks, matching each invocation object by reference, and keeps its
 * instance in a static field while alive; removal cancels only the first match.
 */
using UnityEngine;

public class ToDoCraftInvocation : ToDoTaskManager
{
	public static ToDoCraftInvocation m_sToDoCraftInvocation = null;

	public ToDoCraftInvocation()
	{
	}

	public int GetTaskIDForInvocation(ObjectOnMapInvocation oObjectOnMapInvocation)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation == oObjectOnMapInvocation)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// An invocation with no task counts as an error here: the assertion fires, then -1 is
		// returned.
		Error.Assert(false);
		return -1;
	}

	public void RemoveInvocation(ObjectOnMapInvocation oObjectOnMapInvocation)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation == oObjectOnMapInvocation)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}

	private void Awake()
	{
		m_sToDoCraftInvocation = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftInvocation = null;
	}
}
