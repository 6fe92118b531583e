/*
 * Tracks blood-cleaning tasks by grid position and keeps its instance in a static field while
 * alive; positions match through IntVector2.Equals, so separate but equal values match.
 */
using UnityEngine;

public class ToDoCleanBlood : ToDoTaskManager
{
	public static ToDoCleanBlood m_sToDoCleanBloods = null;

	public ToDoCleanBlood()
	{
	}

	public int GetTaskIDForBloodPos(IntVector2 oBloodPos)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCleanBlood).m_oGridPos.Equals(oBloodPos))
			{
				return m_oTodoTask.m_iID;
			}
		}
		// -1 means no task at that position.
		return -1;
	}

	public void RemoveBloodToBeClean(IntVector2 oBloodPos)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCleanBlood).m_oGridPos.Equals(oBloodPos))
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}

	private void Awake()
	{
		m_sToDoCleanBloods = this;
	}

	private void OnDestroy()
	{
		m_sToDoCleanBloods = null;
	}
}
