/*
 * Drives a monster through cleaning the blood on one grid cell taken from the blood to-do manager.
 * DoWork starts a coroutine that puts on a cleaning costume, or the upgraded one once the broom
 * research is done, then drains the cell's blood each frame while updating a progression display.
 * When the blood reaches zero while still in DO_WORK with a task held, the cell is cleaned, blood
 * food may be dropped, and the state becomes DONE. OnTaskInterrupt clears the cell's clean task if
 * the cell is no longer a blood zone and removes the costume.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;

public class TaskWatchCleanBlood : TaskWatchWork
{
    const float F_CLEAN_BLOOD_DURATION = 1.0f;

    public TaskWatchCleanBlood(Character oCharacter ): base(oCharacter)
    {
        SetOrderTargetType(ActionTargetType.ON_BLOOD);
    }

    public override bool TaskCanceled()
    {
        // Cancellation is read only from whether a to-do task is still held.
        return m_oToDoTask == null;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCleanBlood.m_sToDoCleanBloods;
    }

    public override Vector3 GetToDoTaskPosition()
    {
        return GridMap.m_sGridMap.GetCenterCell(((ToDoTaskCleanBlood)m_oToDoTask).m_oGridPos);
    }

    public override void DoWork()
    {
        m_oMonster.StartCoroutine(CleanBlood());
    }

  

    IEnumerator CleanBlood()
    {
        if(ResearchManager.IsResearchDone(ResearchType.BROOM_UPGRADED))
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CLEANING_UPGRADED, CostumePart.COSTUME_ALL);
        }
        else
        {
            CostumeManager.m_sCostumeManager.SetCostume(m_oMonster, CostumeManager.CostumeType.CLEANING, CostumePart.COSTUME_ALL);
        }

        IntVector2 CleanBloodPos = ((ToDoTaskCleanBlood)m_oToDoTask).m_oGridPos;
        Vector3 vProgressionPosition = GridMap.m_sGridMap.GetCenterCell(CleanBloodPos);

        // The starting amount is kept before the loop so the upgraded-broom drop uses it rather
        // than the drained value.
        float fBloodQuantity = GridMap.m_sGridMap.m_oBloodQuantity[CleanBloodPos.x, CleanBloodPos.y];
        float fCleaningSpeedBonus = ObjectOnMapFloor.GetCleaningSpeed(GridMap.m_sGridMap.m_oFloorTypeGrid[CleanBloodPos.x, CleanBloodPos.y]);
        // The grid value is re-read every frame, and the loop also ends as soon as the state
        // leaves DO_WORK.
        while (GridMap.m_sGridMap.m_oBloodQuantity[CleanBloodPos.x, CleanBloodPos.y] > 0 && m_eState == State.DO_WORK)
        {
            // Drain per frame is deltaTime / 1.0 × maintenance bonus × floor speed; e.g. at 0.02 s
            // per frame with bonus 1 and floor speed 1.5, 0.03 is removed per frame, so a quantity
            // of 3 takes 100 frames.
            GridMap.m_sGridMap.m_oBloodQuantity[CleanBloodPos.x, CleanBloodPos.y] -= Time.deltaTime / F_CLEAN_BLOOD_DURATION * m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.MAINTENANCE) * fCleaningSpeedBonus;
            RefreshProgression( GUIProvider.GUIType.GENERIC_PROGRESSION, GridMap.m_sGridMap.m_oBloodQuantity[CleanBloodPos.x, CleanBloodPos.y] / 20.0f, vProgressionPosition);
            yield return null;
        }

        // Checked again because the loop also exits on a state change; only a finished drain with
        // a live task completes the job.
        if (!TaskCanceled() && m_eState == State.DO_WORK)
        {
            if (ResearchManager.IsResearchDone(ResearchType.BROOM_UPGRADED))
            {
                // The starting amount is rounded up for the drop; e.g. 2.3 drops 3 blood food at
                // the cell.
                Inventory.m_sInventory.Drop(Mathf.CeilToInt(fBloodQuantity), ObjectOnMapType.FOOD_BLOOD, CleanBloodPos, 2.0f);
            }
            CleanBloodManager.m_sCleanBloodManager.CleanBlood(((ToDoTaskCleanBlood)m_oToDoTask).m_oGridPos.x, ((ToDoTaskCleanBlood)m_oToDoTask).m_oGridPos.y);
            SetState(State.DONE);
        }
    }

    public override void OnTaskInterrupt()
    {   
        // Captured before the base interrupt runs so the cell position is still available
        // afterwards.
        ToDoTaskCleanBlood oToDoCleanBlood = (m_oToDoTask as ToDoTaskCleanBlood);
        base.OnTaskInterrupt();
        // Each singleton is null-checked before use, and the clean task is removed only when the
        // cell is no longer marked as a blood zone.
        if(oToDoCleanBlood != null && GridMap.m_sGridMap != null && GridMap.m_sGridMap.GetZone(oToDoCleanBlood.m_oGridPos.x, oToDoCleanBlood.m_oGridPos.y, GridMap.ZoneType.BLOOD_ZONE) == false && CleanBloodManager.m_sCleanBloodManager != null)
        {
            CleanBloodManager.m_sCleanBloodManager.RemoveTaskCleanBlood(oToDoCleanBlood.m_oGridPos.x, oToDoCleanBlood.m_oGridPos.y);
        }
        if(CostumeManager.m_sCostumeManager != null)
        {
            CostumeManager.m_sCostumeManager.RemoveCostume(m_oMonster);
        }
    }
}
