/*
 * Crafts at the foundry. It reuses the base machine flow and only supplies the foundry queue and
 * the factory speed bonus.
 */
using UnityEngine;

public class TaskWatchCraftFoundry : TaskWatchCraftWithMachine
{
    public TaskWatchCraftFoundry(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftFoundry.m_sToDoCraftFoundry;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FACTORY); ;
    }
}
