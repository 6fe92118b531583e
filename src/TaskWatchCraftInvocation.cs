/*
 * Runs an invocation at an invocation object. The current invocation is captured when the task
 * starts, and its needs act as the price, which must be affordable. The monster walks to the
 * object's WorkingPosition child. A coroutine on the object advances its progression from 0 to 1
 * over the needs' time, then ends the invocation and marks the craft done. Interrupting ends the
 * invocation on the object.
 */
using UnityEngine;
using System.Collections;

public class TaskWatchCraftInvocation : TaskWatchCraft
{
    /// <summary>
    /// Set in AfterTaskStart. The progress rate reads this reference, while GetCraftPrice asks the
    /// object for its current invocation on every call.
    /// </summary>
    Invocation m_oInvocation;
    public TaskWatchCraftInvocation(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override void BeforeTaskStart()
    {
    }

    public override void AfterTaskStart()
    {
        m_oInvocation = (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.GetCurrentInvocation();
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CARRY_BUILD_MATERIAL, CostumePart.COSTUME_TOOL);
    }

    public override bool TaskPossible()
    {
        // The task is refused unless the inventory can pay the current invocation's needs.
        return Inventory.m_sInventory.CanAfford(GetCraftPrice()); 
    }

    public override bool TaskCanceled()
    {
        return m_oToDoTask == null || !(m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.gameObject.activeInHierarchy;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftInvocation.m_sToDoCraftInvocation;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        // The destination is the world position of the WorkingPosition child, not a grid cell.
        WorkingPosition oWorkingPosition = (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.GetComponentInChildren<WorkingPosition>();
        return oWorkingPosition.transform.position;
    }

    public override void BeforeGoCraftPosition()
    {
    }

    public override void DoCraft()
    {
        (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.StartCoroutine(Invocating());
    }

    public override CraftList GetCraftPrice()
    {
        return (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.GetCurrentInvocation().m_oNeeds;
    }

    /// <summary>
    /// Advances the invocation over its needs' time, as the machines' crafting does; at the end the
    /// task is done and the circle offers its monsters.
    /// </summary>
    private System.Collections.IEnumerator Invocating()
    {
        ObjectOnMapInvocation oObjectOnMapInvocation = (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation;
        oObjectOnMapInvocation.BeginInvocation();
        while (oObjectOnMapInvocation.m_fInvocationProgression < 1 && m_eState == State.CRAFTING && oObjectOnMapInvocation.gameObject.activeInHierarchy)
        {
            // No character bonus applies here, unlike the machine crafts. If the needs' time
            // converts to 30, progression reaches 1 after deltaTime has summed to 30.
            oObjectOnMapInvocation.m_fInvocationProgression += Time.deltaTime / DayNight.HourToInGameSecond(m_oInvocation.m_oNeeds.m_fTimeInHour);
            yield return null;
        }
        if (m_eState == State.CRAFTING)
        {
            // The state becomes CRAFT_DONE between EndInvocation and OnInvocationFinished, so
            // OnInvocationFinished runs with the task already marked done.
            oObjectOnMapInvocation.EndInvocation();
            SetState(State.CRAFT_DONE);
            oObjectOnMapInvocation.OnInvocationFinished();
        }
    }

    public override bool IsCraftAlreadyStarted()
    {
        // Any progression above zero, even one left by an interrupted run, counts as started.
        return (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.m_fInvocationProgression > 0; 
    }

    public override void OnTaskInterrupt()
    {
        (m_oToDoTask as ToDoTaskCraftInvocation).m_oObjectOnMapInvocation.EndInvocation();
        // The invocation has already been ended on the object before the base interrupt runs; the
        // tool costume is removed afterwards.
        base.OnTaskInterrupt();
        CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
    }
}
