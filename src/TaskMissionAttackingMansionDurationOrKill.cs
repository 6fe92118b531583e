/*
 * Ends the attack once a timer has run out and a number of monster deaths has been reached; both
 * must hold. StartMission loads hours from m_fData1 and kills from m_iData2, starts the CountDown
 * coroutine and subscribes to the static death event. Either path calls StopTask once finished,
 * guarded by IsTaskStoped. EndMission zeroes both counters and unsubscribes.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using UnityEngine;

public class TaskMissionAttackingMansionDurationOrKill : TaskMissionAttackingMansion {

	private float m_fDurationBeforeStop;
	private int m_iNbKillLeft;
	private bool m_bStarted;

	public TaskMissionAttackingMansionDurationOrKill (Character oCharacter) : base(oCharacter)
    {
		m_fDurationBeforeStop = 0.0f;
		m_iNbKillLeft = 0;
	}

	private void SomeOneKilled(Character oCharacacter)
	{
		if(oCharacacter is Monster)
		{
			m_iNbKillLeft--;
			if(SearchFinished() && !IsTaskStoped())
			{
		        StopTask();
			}
		}
	}

    override public
    bool SearchFinished()
    {
		// Example: with 0 seconds left and 2 kills left this is false; it turns true after two
		// monster deaths.
		return m_fDurationBeforeStop <= 0.0f && !(m_iNbKillLeft > 0);
    }

	public override void StartMission()
	{
		base.StartMission();
		if(m_oActionInfo != null)
		{
			m_fDurationBeforeStop =  DayNight.HourToInGameSecond(m_oActionInfo.m_fData1);
			m_iNbKillLeft = m_oActionInfo.m_iData2;

			m_oCharacter.StartCoroutine(CountDown());

			// The mission must start with time or kills left, or CountDown would stop the task at
			// once.
			Error.Assert(!SearchFinished());

			Character.m_sSomeOneDie += SomeOneKilled;
		}
	}

	private IEnumerator CountDown()
	{
		while(!SearchFinished())
		{
			// The timer keeps dropping below zero while kills remain, so completion then depends
			// on kills alone.
			m_fDurationBeforeStop -= Time.deltaTime;
			yield return null;
		}
		if(SearchFinished() && !IsTaskStoped())
		{
			StopTask();
		}
	}

    public override void EndMission()
    {
        base.EndMission();

		// Zeroing makes SearchFinished true, so a running CountDown exits on its next frame.
		m_fDurationBeforeStop = 0.0f;
		m_iNbKillLeft = 0;
		
		Character.m_sSomeOneDie -= SomeOneKilled;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["m_fDurationBeforeStop"] 	= JToken.FromObject(m_fDurationBeforeStop);
		oData["m_iNbKillLeft"] 				= JToken.FromObject(m_iNbKillLeft);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("m_fDurationBeforeStop", ref m_fDurationBeforeStop);
		oData.GetDataVerif("m_iNbKillLeft", ref m_iNbKillLeft);
	}

	public override void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		base.CopyMissionState(oTaskMissionDestination);
		TaskMissionAttackingMansionDurationOrKill oTaskMissionAttackingMansionDurationOrKillDestination = oTaskMissionDestination as TaskMissionAttackingMansionDurationOrKill;

		oTaskMissionAttackingMansionDurationOrKillDestination.m_fDurationBeforeStop 	= m_fDurationBeforeStop;		
		oTaskMissionAttackingMansionDurationOrKillDestination.m_iNbKillLeft			 	= m_iNbKillLeft;
	}

	public override void ResumeEndLoad()
	{
	    base.ResumeEndLoad();

		// The event subscription is not saved, so it is added again after load; the countdown
		// coroutine is restarted here as well.
		Character.m_sSomeOneDie += SomeOneKilled;
		m_oCharacter.StartCoroutine(CountDown());
	}
}
