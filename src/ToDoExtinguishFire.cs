/*
 * Tracks fire-extinguishing tasks, matching each fire object by reference, and keeps its instance
 * in a static field while alive; removal cancels only the first match.
 */
using UnityEngine;

public class ToDoExtinguishFire : ToDoTaskManager
{
	public static ToDoExtinguishFire m_sToDoExtinguishFire = null;

	public ToDoExtinguishFire()
	{
	}

	private void Awake()
	{
		m_sToDoExtinguishFire = this;
	}

	private void OnDestroy()
	{
		m_sToDoExtinguishFire = null;
	}

	public int GetTaskIDForFire(ObjectOnMapFire oObjectOnMapFire)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskExtinguishFire).m_oFire == oObjectOnMapFire)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// A fire with no task counts as an error here: the assertion fires, then -1 is returned.
		Error.Assert(false);
		return -1;
	}

	public void RemoveExtinguishFire(ObjectOnMapFire oObjectOnMapFire)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskExtinguishFire).m_oFire == oObjectOnMapFire)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}
}
