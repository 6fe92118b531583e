/*
 * Base manager for tasks tied to a crafting machine; lookup and removal match each task's crafter
 * by reference. It also keeps the crafter's queue in step with who holds the task: taking a task
 * starts a possible queue when none has started, and releasing an unfinished task stops the queue
 * if crafting never began.
 */
using UnityEngine;

public class ToDoCraftWithMachine : ToDoTaskManager
{
	public ToDoCraftWithMachine()
	{
	}

	public int GetTaskIDForCrafter(ObjectOnMapCrafter oObjectOnMapCrafter)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftWithMachine).m_oCrafter == oObjectOnMapCrafter)
			{
				return m_oTodoTask.m_iID;
			}
		}
		return -1;
	}

	public void RemoveCraft(ObjectOnMapCrafter oCrafter)
	{
		foreach (ToDoTask m_oTodoTask in m_oTodoTaskList)
		{
			if ((m_oTodoTask as ToDoTaskCraftWithMachine).m_oCrafter == oCrafter)
			{
				CancelTask(m_oTodoTask);
				break;
			}
		}
	}

	public override void ReleaseTaskNotFinished(ToDoTask oToDoTask)
	{
		base.ReleaseTaskNotFinished(oToDoTask);
		// Checked after the base release; a craft that has already started keeps its queue.
		if (!(oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.CraftAlreadyStarted())
		{
			(oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.StopCraftQueue();
		}
	}

	public override void TakeCareOf(ToDoTask oToDoTask, Task oTask)
	{
		base.TakeCareOf(oToDoTask, oTask);
		// A queue only starts when none has started; a queue that is already running is left
		// alone.
		if ((oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetStartedCraftQueue() == null)
		{
			CraftQueue possibleCraftQueue = (oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetPossibleCraftQueue();
			(oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.StartCraftQueue(possibleCraftQueue);
		}
	}
}
