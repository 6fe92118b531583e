/*
 * Drives a character's work on a placed building. The monster puts on the carry-material costume
 * and walks to the free cell nearest the building's center. A coroutine run on the building then
 * raises its build percentage each frame until it reaches 1. When the task starts it subscribes to
 * the building's disable callback, so a building that goes away mid-task ends the task as done;
 * the interrupt path removes that subscription.
 */
using UnityEngine;

public class TaskWatchCraftBuild : TaskWatchCraft
{
    public TaskWatchCraftBuild(Character oCharacter)
        : base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_BUILD);
    }

    public override void BeforeTaskStart()
    {
    }

    public override void AfterTaskStart()
    {
        // This costume is replaced by BUILDING when the Building coroutine starts; the disable
        // handler added below is removed in OnTaskInterrupt.
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CARRY_BUILD_MATERIAL, CostumePart.COSTUME_ALL);
        (m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.m_oCallbackOnDisable += OnBuildDisable;
    }

    public override bool TaskPossible()
    {
        return true;
    }

    public override bool TaskCanceled()
    {
        // The task is cancelled when it has been cleared or when the building's GameObject is
        // inactive anywhere up its hierarchy.
        return m_oToDoTask == null || !(m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.gameObject.activeInHierarchy;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftBuild.m_sToDoCraftBuild;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        // The target is the center of the free cell nearest the building's center grid position,
        // not the building's own position.
        return GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetNearestFreeBlockEvenFromPreview((m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.GetCenterGridPos()));
    }

    public override void BeforeGoCraftPosition()
    {
    }

    /// <summary>
    /// The coroutine belongs to the building's MonoBehaviour, so Unity stops it when the building's
    /// GameObject is deactivated or destroyed.
    /// </summary>
    public override void DoCraft()
    {
        (m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.StartCoroutine(Building());
    }

    public override CraftList GetCraftPrice()
    {
        return (m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.GetCraftPrice();
    }

    private void OnBuildDisable(ObjectOnMap oObjectOnMap)
    {
        // Any disable of the building, whether finished or removed, moves the task to CRAFT_DONE.
        SetState(State.CRAFT_DONE);
    }

    private System.Collections.IEnumerator Building()
    {
        CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.BUILDING, CostumePart.COSTUME_ALL);

        ToDoTaskCraftBuild oToDoTaskCraftBuild = m_oToDoTask as ToDoTaskCraftBuild;
        // The loop ends on completion, when the state leaves CRAFTING (for example on interrupt),
        // or when the building goes inactive.
        while (oToDoTaskCraftBuild.m_oObjectOnMapBuild.m_fPercentageBuild < 1 && m_eState == State.CRAFTING && oToDoTaskCraftBuild.m_oObjectOnMapBuild.gameObject.activeInHierarchy)
        {
            // Each frame adds deltaTime divided by the build time in in-game seconds, scaled by
            // the FIRST_TYPE bonus. For example, if the time converts to 60 and the bonus is 1, a
            // 0.5 s frame adds about 0.0083, so 120 such frames finish the building.
            oToDoTaskCraftBuild.m_oObjectOnMapBuild.m_fPercentageBuild += Time.deltaTime / DayNight.HourToInGameSecond(oToDoTaskCraftBuild.m_oObjectOnMapBuild.GetCraftPrice().m_fTimeInHour) * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FIRST_TYPE); ;
            oToDoTaskCraftBuild.m_oObjectOnMapBuild.RefreshProgressionDisplay();
            yield return null;
        }

        SoundName eBuildSound;
        // Stone or stone brick in the price selects the rock sound. The sound plays even when the
        // loop ended because of an interrupt.
        if (oToDoTaskCraftBuild.m_oObjectOnMapBuild.GetCraftPrice().Contain(ObjectOnMapType.STONE) || oToDoTaskCraftBuild.m_oObjectOnMapBuild.GetCraftPrice().Contain(ObjectOnMapType.STONE_BRICK))
        {
            eBuildSound = SoundName.BUILD_SOMETHING_WITH_ROCK;
        }
        else
        {
            eBuildSound = SoundName.BUILD;
        }
        SoundManager.m_sSoundManager.PlayGameSound(eBuildSound, m_oMonster.transform.position);

        // Only an uninterrupted run finishes the building; a stopped task leaves the partial
        // percentage on it.
        if (m_eState == State.CRAFTING)
        {
            oToDoTaskCraftBuild.m_oObjectOnMapBuild.OnBuildFinished();
            SetState(State.CRAFT_DONE);
        }
    }

    public override bool IsCraftAlreadyStarted()
    {
        // Any partial percentage, including one left by an interrupted builder, counts as already
        // started.
        return (m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.m_fPercentageBuild > 0;
    }

    public override void OnTaskInterrupt()
    {
        // The handler is unsubscribed first so that a later disable of the building no longer
        // calls SetState on this task.
        if(m_oToDoTask!= null)
        {
            (m_oToDoTask as ToDoTaskCraftBuild).m_oObjectOnMapBuild.m_oCallbackOnDisable -= OnBuildDisable;
        }
        base.OnTaskInterrupt();
        // The costume manager singleton may be null here, so it is checked before use.
        if (CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }
    }
}
