/*
 * Adds a mission lifecycle on top of a Task: the first StartTask runs StartMission, and EndMission
 * clears the started and pause flags and the active flag. Pausing only masks IsTaskActive.
 * Subclasses extend AddData, GetData and CopyMissionState by chaining to base, so these flags
 * travel with their own state.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class TaskMission : Task
{
    public TaskMission(Character oCharacter) : base(oCharacter)
    {
    }

	private bool m_bMissionStarted = false;
	private bool m_bMissionInPause = false;
	
	public override void StartTask()
	{
	    base.StartTask();

	    // Restarting an unfinished task keeps this flag set, so StartMission does not run again
	    // and the mission resumes where it was.
	    if (!m_bMissionStarted)
	    {
		    StartMission();
		    m_bMissionStarted = true;
	    }
	}

	public override void Reset()
	{
		base.Reset();
		EndMission();
	}


	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

        // Only a finished mission is ended here; an unfinished one stays started for the next
        // StartTask.
        if (IsTaskFinished() && m_bMissionStarted)
        {
            EndMission();
            m_bMissionStarted = false;
        }
	}

	public void PauseMission()
	{
		m_bMissionInPause = true;
	}

	public void UnPauseMission()
	{
		m_bMissionInPause = false;
	}

	public override bool IsTaskActive()
	{
		return base.IsTaskActive() && !m_bMissionInPause;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["m_bStarted"]   		= JToken.FromObject(m_bMissionStarted);
		oData["m_bInPause"]   		= JToken.FromObject(m_bMissionInPause);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("m_bStarted", ref m_bMissionStarted);
		oData.GetDataVerif("m_bInPause", ref m_bMissionInPause);
	}

	public virtual void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		oTaskMissionDestination.m_bMissionStarted = m_bMissionStarted;
		oTaskMissionDestination.m_bMissionInPause = m_bMissionInPause;
	}

	public override void ResumeEndLoad()
	{
	    base.ResumeEndLoad();
		m_bIsActive = true;
	}

	public virtual void StartMission()
	{
		m_bIsActive = true;
	}

	public virtual void EndMission()
	{
		m_bMissionStarted = false;
		m_bMissionInPause = false;	
		m_bIsActive = false;
	}
}
