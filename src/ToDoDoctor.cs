/*
 * Tracks doctor tasks, matching each healing pad by reference, and keeps its instance in a static
 * field while alive; removal cancels only the first matching task.
 */
using UnityEngine;

public class ToDoDoctor : ToDoTaskManager
{
	public static ToDoDoctor m_sToDoDoctor = null;

	public ToDoDoctor()
	{
	}

	private void Awake()
	{
		m_sToDoDoctor = this;
	}

	private void OnDestroy()
	{
		m_sToDoDoctor = null;
	}

	public int GetTaskIDForHealingPad(ObjectOnMapHealing oHealingPad)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskDoctor).m_oHealingPad == oHealingPad)
			{
				return m_oTodoTask.m_iID;
			}
		}
		// -1 when the pad has no task.
		return -1;
	}

	public void RemoveHealingPad(ObjectOnMapHealing oHealingPad)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskDoctor).m_oHealingPad == oHealingPad)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}
}
