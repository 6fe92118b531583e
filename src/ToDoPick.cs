/*
 * Tracks pick-up tasks, matching each object by reference, and keeps its instance in a static
 * field while alive; removal cancels only the first matching task.
 */
using UnityEngine;

public class ToDoPick : ToDoTaskManager
{
	public static ToDoPick m_sToDoPick = null;

	public ToDoPick()
	{
	}

	private void Awake()
	{
		m_sToDoPick = this;
	}

	private void OnDestroy()
	{
		m_sToDoPick = null;
	}

	public int GetTaskIDForPicked(ObjectOnMapGetPicked oObjectOnMapGetPicked)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskPick).m_oObjectOnMapGetPicked == oObjectOnMapGetPicked)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// -1 when no task targets this object.
		return -1;
	}

	public void RemoveToBePicked(ObjectOnMapGetPicked oObjectOnMapTree)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskPick).m_oObjectOnMapGetPicked == oObjectOnMapTree)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}
}
