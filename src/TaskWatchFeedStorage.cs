/*
 * Self-feeding variant that draws on the shared inventory. Food counts as enough when any of the
 * character's alternative food types, checked in decreasing priority, has an item available. The
 * item to grab is a random, close, unreserved item of the requested type. The nearest available
 * chair is chosen by grid distance.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskWatchFeedStorage : TaskWatchSelfFeed
{
    public TaskWatchFeedStorage(Character oCharacter)
        : base(oCharacter)
    {
    }


    public override ObjectOnMapChair FindNearestAvailableChairNearTable()
    {
        ObjectOnMapChair oObjectOnMapChair = null;
        int iDistance = int.MaxValue;

        foreach (ObjectOnMapChair oTmpObjectOnMapChair in ObjectOnMapChair.m_sAvailabeChair)
        {
            // City-block distance on the grid; on ties the first chair found is kept, and the
            // result is null when no chair is available.
            int iDistanceObject = m_oCharacter.m_oCharacterMove.m_oGridPos.CityBlockDistance(oTmpObjectOnMapChair.m_oGridPosition);

            if (iDistanceObject < iDistance)
            {
                iDistance = iDistanceObject;
                oObjectOnMapChair = oTmpObjectOnMapChair;
            }
        }

        return oObjectOnMapChair;
    }


    public override bool EnoughFood()
    {
        return (GetQuantitBaseTypeAvailableInInventoryToEat() != ObjectOnMapType.NO_OBJECT);
    }


    public override ObjectOnMapFood GetFoodToGrab(ObjectOnMapType oQuantityTypeAlternate)
    {
        // The out value is written into m_iQuantityNextFoodToGrab, and the as cast yields null for
        // a non-food result.
        return Inventory.m_sInventory.GetRandomClosestObjectInInventoryWithNotReservedRessources(m_oCharacter.m_oCharacterMove.m_oGridPos,
            oQuantityTypeAlternate, m_iQuantityWantToEat, out m_iQuantityNextFoodToGrab, true) as ObjectOnMapFood;
    }


    private ObjectOnMapType GetQuantitBaseTypeAvailableInInventoryToEat()
    {
        List<ObjectOnMapType> alternate_food_type_priority_decrease_order = m_oCharacter.GetFoodAlternativeType_PriorityDecreaseOrder();

        foreach (ObjectOnMapType oQuantityType in alternate_food_type_priority_decrease_order)
        {
            // The first type in priority order with at least one usable item wins; NO_OBJECT when
            // none has any.
            if (Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(oQuantityType) > 0)
            {
                return oQuantityType;
            }
        }

        return ObjectOnMapType.NO_OBJECT;
    }
}
