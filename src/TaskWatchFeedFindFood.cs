/*
 * Self-feeding variant that eats food near the character instead of from storage. Food counts as
 * enough when the AI's list of nearby food is not empty, and no chair is ever chosen.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskWatchFeedFindFood : TaskWatchSelfFeed
{

    public TaskWatchFeedFindFood(Character oCharacter)
        : base(oCharacter)
    {
    }


    public override bool EnoughFood()
    {
        return (m_oCharacter.m_oCharaterAI.m_oObjectOnMapFoodInProximity.Count > 0);
    }


    public override ObjectOnMapFood GetFoodToGrab(ObjectOnMapType oQuantityTypeAlternate)
    {
        foreach (ObjectOnMapFood food in m_oCharacter.m_oCharaterAI.m_oObjectOnMapFoodInProximity)
        {
            // The first nearby food of the requested type is prepared and returned; null when none
            // matches.
            if (food.m_eObjectType == oQuantityTypeAlternate)
            {
                PrepareFoodToGrab(food);
                return food;
            }
        }

        return null;
    }


    public override ObjectOnMapChair FindNearestAvailableChairNearTable()
    {
        return null;
    }
}
