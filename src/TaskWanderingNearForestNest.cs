/*
 * Wandering for a forest creature: it circles its nest position instead of its start position and,
 * after each arrival, raises FOREST_CREATURE_WANDERING_IN_NEST on its AI once the next wait has
 * started.
 */
using UnityEngine;

public class TaskWanderingNearForestNest : TaskWandering
{

    private ForestCreature m_oForestCreature;

    public TaskWanderingNearForestNest(Character oCharacter, float fWideWandering)
        : base(oCharacter, fWideWandering)
    {

        m_oForestCreature = oCharacter as ForestCreature;
        Error.Assert(oCharacter as ForestCreature != null);
    }

    public override void CallbackArrived(int iGoToId)
    {
        base.CallbackArrived(iGoToId);
        m_oForestCreature.m_oCharaterAI.ActionOnEvent(CharacterEvent.FOREST_CREATURE_WANDERING_IN_NEST, null);
    }

    public override Vector3 GetPositionMovingAround()
    {
        return m_oForestCreature.m_vNestPosition;
    }
}
