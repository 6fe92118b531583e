/*
 * Counts down a victim's scare-freeze timer each frame and, when it runs out on the current run,
 * sends VICTIM_STOP_FREEZE_AFRAID to the AI if the victim is still scared, then stops. Each
 * StartTask bumps m_iFreezeRun so older Freeze coroutines exit; nothing is saved, so ResumeEndLoad
 * simply starts again.
 */
#define USE_COROUTINE
#define LOG_ALL

using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


public class TaskOnEventScareFreeze : TaskOnEvent
{
	bool m_bFinished = true;
	int m_iFreezeRun = 0;

	public TaskOnEventScareFreeze(Character oCharacter) : base(oCharacter)
	{
		
	}
	
	public override void StartTask()
	{
		base.StartTask();
		m_bFinished = false;

		m_iFreezeRun++;
		m_oCharacter.StartCoroutine(Freeze(m_iFreezeRun));
	}

	IEnumerator Freeze(int iRun)
	{
		while (iRun == m_iFreezeRun && IsTaskStoped() != true && ((m_oCharacter as Victim).m_oVictimVital.m_fScareFreezeTimeLeft > 0.0f))
		{
			(m_oCharacter as Victim).m_oVictimVital.m_fScareFreezeTimeLeft -= UnityEngine.Time.deltaTime;
			yield return 0;
		}

		// Stale or interrupted runs leave without sending the event.
		if (iRun != m_iFreezeRun || IsTaskStoped())
		{
			yield break;
		}

		if ((m_oCharacter as Victim).IsScared())
		{
			m_oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.VICTIM_STOP_FREEZE_AFRAID,null);
		}

		if (IsTaskStoped() != true)
		{
			StopTask();
		}
	}

	public override bool IsTaskStoped()
	{
		return m_bFinished;
	}

	public override void ResumeEndLoad()
	{
		StartTask();
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();	
		
		m_bFinished = true;
	}
}
