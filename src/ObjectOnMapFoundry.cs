using UnityEngine;

/// <summary>
/// Foundry crafter: all its crafting goes through the shared foundry task.
/// </summary>
public class ObjectOnMapFoundry : ObjectOnMapCrafter
{
    public override ToDoCraftWithMachine GetCraftTodo()
    {
        return ToDoCraftFoundry.m_sToDoCraftFoundry;
    }
}
