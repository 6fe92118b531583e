/*
 * Crafts at the press in the writing costume. Its speed uses the communication bonus, which the
 * press desk and spam crafts also use.
 */
using UnityEngine;

public class TaskWatchCraftPress : TaskWatchCraftWithMachine {

    public TaskWatchCraftPress(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftPress.m_sToDoCraftPress;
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
        return CostumeManager.CostumeType.WRITING;
    }

    /// <summary>
    /// This replaces the base hat-only part, so the whole writing costume is worn during crafting.
    /// </summary>
    public override CostumePart GetCostumePartCrafting()
    {
        return CostumePart.COSTUME_ALL;
    }

}
