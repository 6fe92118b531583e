/*
 * Puts a character on a walking generator. The coroutine places it on the treadmill in a sport
 * costume and waits until the connected battery is full, the task is canceled, or the state leaves
 * DO_WORK. It then takes the character off and stops the generator, marking DONE only if still
 * working. OnTaskInterrupt repeats that stop and removal if the generator still exists, clears its
 * m_bTaskAdded flag, removes the costume and only then runs the base cleanup.
 */
using System.Collections;
using UnityEngine;

public class TaskWatchPowerWalk : TaskWatchWork
{
    public TaskWatchPowerWalk(Character oCharacter)
        : base(oCharacter)
    {
        m_oFollowPathMove = oCharacter.m_oCharacterMove;
        m_oMonster = oCharacter as Monster;
        SetOrderTargetType(ActionTargetType.ON_INTERACT_MACHINE);
    }

    public override bool TaskCanceled()
    {
        // Canceled when there is no task or its generator is null or inactive.
        return (m_oToDoTask == null
          || (m_oToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking == null
          || !(m_oToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking.gameObject.activeInHierarchy);
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoPowerWalk.m_sToDoPowerWalk;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        // The target is the WorkingPosition component found among the generator's children.
        return (m_oToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking.GetComponentInChildren<WorkingPosition>().transform.position;
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(Walking());

    }


    private IEnumerator Walking()
    {
        ObjectOnMapFuncEnergyGeneratorFromWalking oGeneratorFromWalking = (m_oToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking;

        oGeneratorFromWalking.StartWalking();

        CharacterOnThings.SetOnTreadmill(m_oCharacter, oGeneratorFromWalking);

        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.SPORT, CostumePart.COSTUME_ALL);

        // No work is counted here; the loop only waits, checking the three exit conditions once
        // per frame.
        while (!TaskCanceled() && m_eState == State.DO_WORK && !oGeneratorFromWalking.BatteryConnectedFull())
        {
            yield return null;
        }

        // Runs on every way out of the loop, unlike the SetState below.
        CharacterOnThings.RemoveOnTreadmills(m_oCharacter, oGeneratorFromWalking);
        oGeneratorFromWalking.StopWalking();

        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            SetState(State.DONE);
        }
    }

    public override void OnTaskInterrupt()
    {
        if (m_oToDoTask != null)
        {
            ObjectOnMapFuncEnergyGeneratorFromWalking oGeneratorFromWalking = (m_oToDoTask as ToDoTaskPowerWalk).m_oGeneratorFromWalking;

            if (oGeneratorFromWalking != null)
            {
                oGeneratorFromWalking.StopWalking();
                oGeneratorFromWalking.m_bTaskAdded = false;

                CharacterOnThings.RemoveOnTreadmills(m_oCharacter, oGeneratorFromWalking);
            }
        }

        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }

        base.OnTaskInterrupt();
    }
}
