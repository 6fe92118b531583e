/*
 * Runs a research job on top of TaskWatchWork, working at the research object's WorkingPosition
 * child. The work coroutine yields once and then ends. An interrupt ends research on the object
 * before the base cleanup, then removes the costume and stops any stored sound.
 */
using UnityEngine;
using System.Collections;

public class TaskWatchResearch : TaskWatchWork
{
	private SoundInfo	m_SoundInfo = null;

    public TaskWatchResearch(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_INTERACT_MACHINE);
    }

    public override bool TaskCanceled()
    {
        // The task counts as canceled when it has no task or the research object is inactive.
        return m_oToDoTask == null || !((ToDoTaskResearch)m_oToDoTask).m_oObjectOnMapResearch.gameObject.activeInHierarchy;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoResearch.m_sToDoResearch;
    }

    public override Vector3 GetToDoTaskPosition()
    {		return ((ToDoTaskResearch)m_oToDoTask).m_oObjectOnMapResearch.GetComponentInChildren<WorkingPosition>().transform.position;    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Researching());
    }

	private IEnumerator Researching()
	{
		yield return null;
	}

	public override void OnTaskInterrupt ()
	{
		((ToDoTaskResearch)m_oToDoTask).m_oObjectOnMapResearch.EndResearch();
		
		base.OnTaskInterrupt ();
		
		if (CostumeManager.m_sCostumeManager != null)
		{
			CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
		}

		if(m_SoundInfo != null && SoundManager.m_sSoundManager != null)
		{
			SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
			m_SoundInfo = null;
		}
	}
}
