/*
 * Crafts advanced research points in the researching costume, worn whole while crafting. It does
 * not override the bonus, so the speed factor is the base 1 and character skill does not change
 * it.
 */
using UnityEngine;

public class TaskWatchCraftResearchPointsAdvanced : TaskWatchCraftWithMachine
{
    public TaskWatchCraftResearchPointsAdvanced(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftResearchPointsAdvanced.m_sToDoCraftResearchPointsAdvanced;
    }

    public override CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.RESEARCHING;
    }

    public override CostumeManager.CostumeType GetCostumeCrafting()
    {
        return CostumeManager.CostumeType.RESEARCHING;
    }

    public override CostumePart GetCostumePartCrafting()
    {
        return CostumePart.COSTUME_ALL;
    }
}
