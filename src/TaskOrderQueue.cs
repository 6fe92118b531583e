/*
 * Pairs a task with the action info it should run with.
 */
using UnityEngine;

public class TaskOrderQueue
{
	public Task m_oTask;
	public ActionInfo m_oActionInfo;
	
	public TaskOrderQueue( Task oTask, ActionInfo oActionInfo )
	{
		m_oTask = oTask;
		m_oActionInfo = oActionInfo;
	}
}
