/*
 * Crafts the spam queue in the writing costume, with the communication bonus and the whole costume
 * while crafting. This is the same setup as the press; only the task manager differs.
 */
using UnityEngine;

public class TaskWatchCraftSpam : TaskWatchCraftWithMachine {

    public TaskWatchCraftSpam(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftSpam.m_sToDoCraftSpam;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.COMMUNICATION);
    }

    public override CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.WRITING;
    }

    public override CostumeManager.CostumeType GetCostumeCrafting()
    {
        return CostumeManager.CostumeType.WRITING;
    }

    public override CostumePart GetCostumePartCrafting()
    {
        return CostumePart.COSTUME_ALL;
    }
}
