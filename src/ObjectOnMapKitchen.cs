/*
 * Kitchen crafter that hands its craft work to the kitchen to-do list and, each time it produces,
 * advances the chef achievement with the produced item's type.
 */
using UnityEngine;

public class ObjectOnMapKitchen : ObjectOnMapCrafter
{
    public override ToDoCraftWithMachine GetCraftTodo()
    {
        return ToDoCraftKitchen.m_sToDoCraftKitchen;
    }

    public override void Producing()
    {
        base.Producing();

        // Increment chef achievement progression.
        Singleton<AchievementManager>.m_sInstance.ProgressChef(m_oCraftReceipe[m_oCraftQueueStarted.m_iCraftReceipeIndex].m_fCraftProduce.GetOneType());
    }
}
