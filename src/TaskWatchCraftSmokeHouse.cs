/*
 * Crafts at the smokehouse with the cooking bonus. The monster wears the butcher costume's jacket
 * both on the way and while crafting, unlike the kitchen, which switches to the whole costume.
 */
using UnityEngine;

public class TaskWatchCraftSmokeHouse : TaskWatchCraftWithMachine {

    public TaskWatchCraftSmokeHouse(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftSmokeHouse.m_sToDoCraftSmokeHouse;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.COOKING); ;
    }

    public override CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.BUTCHER;
    }

    public override CostumePart GetCostumePartGoingToMachine()
    {
        return CostumePart.COSTUME_JACKET;
    }

    /// <summary>
    /// This replaces the base hat part, so the jacket stays on during crafting.
    /// </summary>
    public override CostumePart GetCostumePartCrafting()
    {
        return CostumePart.COSTUME_JACKET;
    }

    public override CostumeManager.CostumeType GetCostumeCrafting()
    {
        return CostumeManager.CostumeType.BUTCHER;
    }
}
