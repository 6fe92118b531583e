/*
 * Task that the user can enable, force or flag as high priority, and that earns the character XP
 * for its task group while it runs. StartTask records the start time and, when the task belongs to
 * a group, starts a coroutine that credits elapsed time once per second until the task stops.
 * Interrupting clears the forced flag and credits the last partial interval for groups that count
 * as work.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;
using System.Collections;

public class TaskWatch : Task
{
    public bool m_bIsUserEnable = true;
    public bool m_bIsUserForceOrder = false;
    public bool m_bUserIsHighPriority = false;

    /// <summary>
    /// Time of the last XP credit; each credit counts only the seconds since this mark.
    /// </summary>
    private float m_fStartTimeForXP;
    private TaskManager.TaskGroupType m_oTaskGroupTypeXP = TaskManager.TaskGroupType.NO_GROUP;
    
	public TaskWatch(Character oCharacter)
		: base(oCharacter)
	{
		//Default value can be overwrite in subclass
		m_bIsUserEnable = true;
        m_bIsActive = true;
        m_bUserIsHighPriority = false;
        m_bIsUserForceOrder = false;
	}

    public override void StartTask()
    {
        base.StartTask();
        m_fStartTimeForXP = Time.time;
        m_oTaskGroupTypeXP = TaskManager.m_sTaskManager.GetCurrentTaskGroup(GetType());
        if (m_oTaskGroupTypeXP != TaskManager.TaskGroupType.NO_GROUP)
            m_oCharacter.StartCoroutine(UpdatingTaskXP());
    }

    public override void Reset()
    {
        base.Reset();

        m_bIsUserEnable = true;
        m_bIsActive = true;
        m_bUserIsHighPriority = false;
        m_bIsUserForceOrder = false;
    }
    
    IEnumerator UpdatingTaskXP()
    {
        while (!IsTaskStoped())
        {
            UpdateTaskXP();

            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Credits the seconds since the last mark and then moves the mark, so no time is counted
    /// twice; started at 10 s and ticked at 11 s, it adds 1 second.
    /// </summary>
    public void UpdateTaskXP()
    {
        m_oCharacter.AddTaskGroupXP(m_oTaskGroupTypeXP, Time.time - m_fStartTimeForXP);
        m_fStartTimeForXP = Time.time;
    }

	/// <summary>
	/// Needs the active flag plus either user enabling or a forced order, so a forced order runs
	/// even when the user has disabled the task.
	/// </summary>
	public override bool IsTaskActive()
    {
		return m_bIsActive && (m_bIsUserEnable || m_bIsUserForceOrder);
    }
    	
	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		m_bIsUserForceOrder = false;

        //HANDLE Task Xp
        if (TaskManager.m_sTaskManager != null && TaskManager.m_sTaskManager.IsTaskGroupWork(m_oTaskGroupTypeXP))
        {
            UpdateTaskXP();
        }
	}
	
	
}
