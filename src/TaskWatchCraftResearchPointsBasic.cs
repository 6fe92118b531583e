/*
 * Crafts basic research points. It matches the advanced variant: researching costume, worn whole
 * while crafting, and the base speed factor of 1.
 */
using UnityEngine;

public class TaskWatchCraftResearchPointsBasic : TaskWatchCraftWithMachine {

    public TaskWatchCraftResearchPointsBasic(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftResearchPointsBasic.m_sToDoCraftResearchPointsBasic;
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
