/*
 * Bench crafting job: takes tasks from the craft bench to-do manager and scales craft speed by the
 * character's FACTORY task bonus.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskWatchCraftBench : TaskWatchCraftWithMachine
{

    public TaskWatchCraftBench(Character oCharacter) : base(oCharacter)
    {
    }


    public override ToDoTaskManager GetToDoTaskManager()
    {
        return ToDoCraftBench.m_sToDoCraftBench;
    }

    public override float GetCraftingBonusSpeed()
    {
        return m_oCharacter.GetTaskFactorBonus(TaskManager.TaskGroupType.FACTORY);
    }


}
