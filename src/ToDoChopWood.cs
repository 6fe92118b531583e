/*
 * Tracks tree-chopping tasks and keeps its instance in a static field while alive; lookup and
 * removal scan the task list for the task whose tree is the given object, by reference.
 */
using UnityEngine;

public class ToDoChopWood : ToDoTaskManager
{
	public static ToDoChopWood m_sToDoChopWood = null;

	public ToDoChopWood()
	{
	}

	private void Awake()
	{
		m_sToDoChopWood = this;
	}

	private void OnDestroy()
	{
		m_sToDoChopWood = null;
	}

	public int GetTaskIDForWood(ObjectOnMapTree oObjectOnMapTree)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskChopWood).m_oTree == oObjectOnMapTree)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// -1 when no task targets this tree.
		return -1;
	}

	public void RemoveTreeToBeChop(ObjectOnMapTree oObjectOnMapTree)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskChopWood).m_oTree == oObjectOnMapTree)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}
}
