/*
 * Crafts at the potion station in the researching costume, sped by the laboratory bonus. The trip
 * to the machine keeps the base part, COSTUME_ALL.
 */
using UnityEngine;

public class TaskWatchCraftPotion : TaskWatchCraftWithMachine
{
    public TaskWatchCraftPotion(Character oCharacter)
        : base(oCharacter)
    {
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
        // This replaces the base hat-only crafting part, so the whole costume is worn while
        // crafting.
        return CostumePart.COSTUME_ALL;
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftPotion.m_sToDoCraftPotion;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.LABORATORY);
    }
}
