/*
 * Provides the shared flow for crafting at a machine with a craft queue. On start it takes the
 * crafter's started queue, dresses the monster for the trip and subscribes to the crafter's
 * active-condition changes, stopping the task when the function turns inactive. A coroutine on the
 * crafter then raises the queue's completion each frame by time and the subclass speed bonus. On
 * completion it reports the task done to the subclass's manager and notifies the crafter.
 * Subclasses choose the manager, bonus and costumes through the virtual getters.
 */
using UnityEngine;
using System.Collections;

public abstract class TaskWatchCraftWithMachine : TaskWatchCraft
{
    /// <summary>
    /// Captured at task start. The loop advances this object, while GetCraftPrice reads the
    /// crafter's m_oCraftQueueStarted on every call.
    /// </summary>
    private CraftQueue m_oCraftQueue;
    SoundInfo m_SoundInfo;

    public TaskWatchCraftWithMachine(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_INTERACT_MACHINE);
    }

    public override void BeforeTaskStart()
    {
    }

    public override void AfterTaskStart()
    {
        m_oCraftQueue = (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetStartedCraftQueue();
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, GetCostumeGoingToMachine(), GetCostumePartGoingToMachine());
        // The active-condition component is optional; a crafter without it never triggers
        // CrafterActiveChange.
        ObjectOnMapFuncActiveCondition oObjectOnMapFuncActiveCondition = (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetComponent<ObjectOnMapFuncActiveCondition>();
        if (oObjectOnMapFuncActiveCondition != null)
        {
            oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged += CrafterActiveChange;
        }
    }

    public override bool TaskPossible()
    {
        // The task is possible only while the crafter returns a craft queue.
        return (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetPossibleCraftQueue() != null;
    }

    public override bool TaskCanceled()
    {
        return m_oToDoTask == null || !(m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.gameObject.activeInHierarchy;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        WorkingPosition oWorkingPosition = (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetComponentInChildren<WorkingPosition>();
        return oWorkingPosition.transform.position;
    }

    public override void BeforeGoCraftPosition()
    {
    }

    public override void DoCraft()
    {
        (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.StartCoroutine(Crafting());
    }

    public override CraftList GetCraftPrice()
    {
        // The price is the need list of the recipe for the crafter's started queue, read at call
        // time.
        return (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetReceipeOfCraftQueue((m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.m_oCraftQueueStarted).m_fCraftNeed;
    }

    private System.Collections.IEnumerator Crafting()
    {
        // The trip costume is removed before the crafting costume is put on.
        CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, GetCostumeCrafting(), GetCostumePartCrafting());

        ToDoTaskCraftWithMachine oToDoTaskCraftWithMachine = m_oToDoTask as ToDoTaskCraftWithMachine;
        // Crafting begins on the crafter here; OnTaskInterrupt calls EndCrafting when the crafter
        // is still active and enabled.
        oToDoTaskCraftWithMachine.m_oCrafter.BeginCrafting();
        while (m_oCraftQueue.m_fCompletion < 1 && m_eState == State.CRAFTING && oToDoTaskCraftWithMachine.m_oCrafter.gameObject.activeInHierarchy)
        {
            // If the recipe time converts to 120 and the bonus is 1.5, each second of deltaTime
            // adds 0.0125, so completion takes 80 seconds.
            m_oCraftQueue.m_fCompletion += Time.deltaTime / DayNight.HourToInGameSecond(oToDoTaskCraftWithMachine.m_oCrafter.GetReceipeOfCraftQueue(m_oCraftQueue).m_fCraftNeed.m_fTimeInHour) * GetCraftingBonusSpeed();
            oToDoTaskCraftWithMachine.m_oCrafter.RefreshCraftingProgression();
            yield return null;
        }
        if (m_eState == State.CRAFTING)
        {
            // TaskDone is reported before OnCraftFinished and before the state change.
            if(GetToDoTaskManager() != null)
            {
                GetToDoTaskManager().TaskDone(m_oToDoTask);
            }

            (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.OnCraftFinished();
            SetState(State.CRAFT_DONE);
        }
    }

    public virtual float GetCraftingBonusSpeed()
    {
        // This neutral factor applies to subclasses that do not override it, such as both research
        // point crafts.
        return 1f;
    }

    public override bool IsCraftAlreadyStarted()
    {
        return (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.CraftAlreadyStarted();
    }

    public virtual CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.CARRY_BUILD_MATERIAL;
    }

    public virtual CostumePart GetCostumePartGoingToMachine()
    {
        return CostumePart.COSTUME_ALL;
    }

    public virtual CostumeManager.CostumeType GetCostumeCrafting()
    {
        return CostumeManager.CostumeType.CARRY_BUILD_MATERIAL;
    }

    public virtual CostumePart GetCostumePartCrafting()
    {
        // The default crafting part is only the hat; subclasses that want the full costume
        // override this.
        return CostumePart.COSTUME_HAT;
    }

    public void CrafterActiveChange()
    {
        // The task stops only when the function becomes inactive; a change to active is ignored.
        if(!(m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.m_bIsFunctionActive)
        {
            StopTask();
        }
    }

    public override void OnTaskInterrupt ()
	{
        if(m_oToDoTask != null && (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter!= null)
        {
            ObjectOnMapFuncActiveCondition oObjectOnMapFuncActiveCondition = (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.GetComponent<ObjectOnMapFuncActiveCondition>();
            if (oObjectOnMapFuncActiveCondition != null)
            {
                oObjectOnMapFuncActiveCondition.m_oOnActiveRefreshWhenChanged -= CrafterActiveChange;
            }
            // EndCrafting is skipped when the crafter component is disabled or its object is
            // inactive.
            if((m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter != null && (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.isActiveAndEnabled)
            {
                (m_oToDoTask as ToDoTaskCraftWithMachine).m_oCrafter.EndCrafting();
            }
        }
        base.OnTaskInterrupt();
        // The costume manager singleton may be null here, so it is checked before use.
        if (CostumeManager.m_sCostumeManager != null)
		{
			CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
		}
        if(m_SoundInfo != null && SoundManager.m_sSoundManager!= null)
        {
            SoundManager.m_sSoundManager.StopSound(m_SoundInfo);
            m_SoundInfo = null;
        }
	}
}
