/*
 * Runs a repair job on top of TaskWatchWork, working at a spot five units below the damaged
 * object. Each tick adds the monster's repair speed to the object's solidity and reports the
 * amount. The ticks go on until the object is no longer damaged, the task is canceled, or the work
 * state is left. A disable callback, added when work first starts, stops the task, and an
 * interrupt removes it together with the costume.
 */
using UnityEngine;
using System.Collections;

public class TaskWatchRepair : TaskWatchWork
{
    /// <summary>
    /// One tick lasts this long in seconds, scaled by the MAINTENANCE bonus: a bonus of 2 makes a
    /// tick last 0.5 seconds.
    /// </summary>
    private const float F_REPAIR_DELTA_TIME = 1f;

    public TaskWatchRepair(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_REPAIR);
    }

    public override bool TaskCanceled()
    {
        // The task counts as canceled when it has no task or the destructible's object is
        // inactive.
        return m_oToDoTask == null || !((ToDoTaskRepair)m_oToDoTask).m_oDestructible.gameObject.activeInHierarchy;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoRepair.m_sToDoRepair;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return ((ToDoTaskRepair)m_oToDoTask).m_oDestructible.transform.position + new Vector3(0, -5f);
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Repairing());
    }

    private IEnumerator Repairing()
    {
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.REPAIRING, CostumePart.COSTUME_ALL);

        ObjectOnMapFuncDestructible oDestructible = ((ToDoTaskRepair)m_oToDoTask).m_oDestructible;
        while (!TaskCanceled() && oDestructible.IsDamaghed() && m_eState == State.DO_WORK)
        {
			// The full repair speed is added once per tick, whatever the tick's real length.
			oDestructible.m_fCurrentSolidity += m_oMonster.m_oCharacterCarac.m_fRepairSpeed_PerSecond;

            // The amount shown in the text and the log is cut to an int, so a speed of 2.7 shows
            // as "+2".
            string oRepairMessage = ScriptLocalization.GUI_FEED_BACK_REPAIR + " +" + (int)m_oMonster.m_oCharacterCarac.m_fRepairSpeed_PerSecond;
			TextFeedBack.m_sTextFeedBack.DisplayText(ScriptLocalization.GUI_FEED_BACK_REPAIR + " +" + (int)m_oMonster.m_oCharacterCarac.m_fRepairSpeed_PerSecond, oDestructible.GetObjectOnMapAttach().GetCenterWorldPos(), false, Color.white);
            UserAlertManager.m_sUserAlertManager.AddLogMessage(m_oMonster.GetName() + " " + oRepairMessage + " " + oDestructible.GetObjectOnMapAttach().GetTitle());

			float fDuration = F_REPAIR_DELTA_TIME;
            while (fDuration > 0f && m_eState == State.DO_WORK)
            {
                fDuration -= Time.deltaTime * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.MAINTENANCE);
				yield return null;
			}
        }

        if(!TaskCanceled() && m_eState == State.DO_WORK)
        {
            SetState(State.DONE);
        }  
	}

	public override void StartTask()
	{
		// The old state is compared so the disable callback is added only when the task moves into
		// DO_WORK, not again while it is already working.
		State eOldState = m_eState;
		
		base.StartTask ();

		if (m_eState == State.DO_WORK && eOldState != m_eState)
		{
			ObjectOnMapFuncDestructible oDestructible = ((ToDoTaskRepair)m_oToDoTask).m_oDestructible;

			if(oDestructible != null)
			{
				oDestructible.GetObjectOnMapAttach().m_oCallbackOnDisable += StopOnDisable;
			}
		}
	}

	public void StopOnDisable(ObjectOnMap oObjectOnMap)
	{
		StopTask();
	}

	public override void OnTaskInterrupt ()
	{
		if(m_oToDoTask != null)
		{
			ObjectOnMapFuncDestructible oDestructible = ((ToDoTaskRepair)m_oToDoTask).m_oDestructible;
			
			if(oDestructible != null)
			{
				oDestructible.GetObjectOnMapAttach().m_oCallbackOnDisable -= StopOnDisable;
			}
		}

		base.OnTaskInterrupt ();

		if (CostumeManager.m_sCostumeManager != null)
		{
			CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
		}
    }
}
