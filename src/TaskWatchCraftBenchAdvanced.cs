/*
 * Advanced bench crafting job: like the plain bench, but it takes tasks from the advanced bench
 * manager, with speed from the FACTORY task bonus.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskWatchCraftBenchAdvanced : TaskWatchCraftWithMachine
{
    public TaskWatchCraftBenchAdvanced(Character oCharacter) : base(oCharacter)
    {
    }

    public override ToDoTaskManager GetToDoTaskManager()
    {

        return ToDoCraftBenchAdvanced.m_sToDoCraftBenchAdvanced;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FACTORY);
    }
}
