/*
 * Makes a character treat the patient on a healing pad. The coroutine started by DoWork puts on
 * the doctor costume and begins healing on the pad. Each frame it feeds the pad treatment time
 * scaled by the laboratory bonus, until the patient is healed. Finishing while still in DO_WORK
 * marks the task DONE; otherwise the task is stopped unless it already is. OnTaskInterrupt ends
 * healing on the pad before the base cleanup runs.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchDoctor : TaskWatchWork
{
    private SoundInfo m_SoundInfo;


    public TaskWatchDoctor(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_INTERACT_MACHINE);
    }

    public override bool TaskCanceled()
    {
        // Canceled when there is no task, or the pad has no patient, is inactive in the hierarchy,
        // or has its function turned off.
        return (m_oToDoTask == null
          || !(m_oToDoTask as ToDoTaskDoctor).m_oHealingPad.HasPatient()
          || !(m_oToDoTask as ToDoTaskDoctor).m_oHealingPad.gameObject.activeInHierarchy
          || !(m_oToDoTask as ToDoTaskDoctor).m_oHealingPad.m_bIsFunctionActive);
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoDoctor.m_sToDoDoctor;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return (m_oToDoTask as ToDoTaskDoctor).m_oHealingPad.GetDoctorPosition();
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Doctor());

    }


    private IEnumerator Doctor()
    {
        ObjectOnMapHealing oObjectOnMapHealing = (m_oToDoTask as ToDoTaskDoctor).m_oHealingPad;
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.DOCTOR, CostumePart.COSTUME_ALL);


        oObjectOnMapHealing.BeginHealing();

        while (!TaskCanceled() && !oObjectOnMapHealing.IsPatientHealed() && m_eState == State.DO_WORK)
        {
            // Example: a frame of 0.02 s with a bonus of 1.5 gives 0.03 of treatment.
            oObjectOnMapHealing.TreatPatient(Time.deltaTime * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.LABORATORY));

            yield return null;
        }

        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            SetState(State.DONE);
        }
        else if (!IsTaskStoped())
        {
            StopTask();
        }
    }

    public override void OnTaskInterrupt()
    {
        (m_oToDoTask as ToDoTaskDoctor).m_oHealingPad.EndHealing();
        base.OnTaskInterrupt();

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        if (m_SoundInfo != null && SoundManager.m_sSoundManager != null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }
    }
}
