/*
 * Tracks construction tasks, matching each build object by reference, and keeps its instance in a
 * static field while alive; removal cancels only the first matching task.
 */
using UnityEngine;

public class ToDoCraftBuild : ToDoTaskManager
{
	public static ToDoCraftBuild m_sToDoCraftBuild = null;

	public ToDoCraftBuild()
	{
	}

	public void RemoveBuild(ObjectOnMapBuild oObjectOnMapBuild)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild == oObjectOnMapBuild)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}

	public int GetTaskIDForBluild(ObjectOnMapBuild oObjectOnMapBuild)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild == oObjectOnMapBuild)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// A build with no task counts as an error here: the assertion fires before -1 is returned.
		Error.Assert(false);
		return -1;
	}

	private void Awake()
	{
		m_sToDoCraftBuild = this;
	}

	private void OnDestroy()
	{
		m_sToDoCraftBuild = null;
	}
}
