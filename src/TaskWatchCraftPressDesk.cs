/*
 * Crafts at the press desk in the writing costume with the communication bonus. Unlike the press,
 * it keeps the base hat-only part while crafting.
 */
using UnityEngine;

public class TaskWatchCraftPressDesk : TaskWatchCraftWithMachine
{

    public TaskWatchCraftPressDesk(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftPressDesk.m_sToDoCraftPressDesk;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.COMMUNICATION); ;
    }

    public override CostumeManager.CostumeType GetCostumeGoingToMachine()
    {
        return CostumeManager.CostumeType.WRITING;
    }

    public override CostumeManager.CostumeType GetCostumeCrafting()
    {
        // Combined with the inherited COSTUME_HAT part, only the writing hat is applied while
        // crafting.
        return CostumeManager.CostumeType.WRITING;
    }
}
