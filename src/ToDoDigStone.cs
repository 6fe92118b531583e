/*
 * Tracks stone-digging tasks by rock grid position, compared with Equals, and keeps its instance
 * in the static field m_sToDoPickStone while alive; removal cancels only the first match.
 */
using UnityEngine;

public class ToDoDigStone : ToDoTaskManager
{
	public static ToDoDigStone m_sToDoPickStone = null;

	public ToDoDigStone()
	{
	}

	private void Awake()
	{
		m_sToDoPickStone = this;
	}

	private void OnDestroy()
	{
		m_sToDoPickStone = null;
	}

	public int GetTaskIDForStone(IntVector2 oRockPos)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskDigStone).m_oRockPos.Equals(oRockPos))
			{
				return m_oTodoTask.m_iID;
			}
		}
		// -1 when no task is at that rock.
		return -1;
	}

	public void RemoveStoneToBePicked(IntVector2 oRockPos)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskDigStone).m_oRockPos.Equals(oRockPos))
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}
}
