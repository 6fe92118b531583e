/*
 * Crafts at the kitchen. The monster wears the butcher jacket on the way and the whole butcher
 * costume while cooking, and its speed scales with the cooking bonus.
 */
using UnityEngine;

public class TaskWatchCraftKitchen : TaskWatchCraftWithMachine
{
    public TaskWatchCraftKitchen(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.BUTCHER;
    }

    public override CostumePart GetCostumePartGoingToMachine()
    {
        return CostumePart.COSTUME_JACKET;
    }

    public override CostumeManager.CostumeType GetCostumeCrafting()
    {
        return CostumeManager.CostumeType.BUTCHER;
    }

    public override CostumePart GetCostumePartCrafting()
    {
        return CostumePart.COSTUME_ALL;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftKitchen.m_sToDoCraftKitchen;
    }

    public override float GetCraftingBonusSpeed()
    {
        // The smokehouse uses the same cooking bonus.
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.COOKING); ;
    }
}
