/*
 * Adds or removes a tag value on every graph node whose position, scaled to world units, lies
 * inside the update bounds. Which of the two it does depends on m_oApplyOnNodeFunction.
 */
using Pathfinding;
using UnityEngine;

public class TagPathFindBounds : GraphUpdateObject
{
    private const float CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR = 0.001f;
    public int m_iTag;
    public ApplyOnNode m_oApplyOnNodeFunction;

    public override void Apply(GraphNode node)
    {
        base.Apply(node);

        // Node positions are scaled by 0.001 before the test. For example, a node x of 2500
        // becomes 2.5.
        if (bounds.Contains(new Vector3(node.position.x * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR,
                node.position.y * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR,
                node.position.z * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR)))
        {
            m_oApplyOnNodeFunction(node, m_iTag);
        }
    }

    public void RemoveTag(GraphNode oNode, int iTag)
    {
        // Clears the tag's bits and leaves the others set. A tag of 5 with iTag 4 becomes 1, and
        // AddTag turns 1 with 4 back into 5.
        oNode.Tag = oNode.Tag & (uint)~iTag;
    }

    public void AddTag(GraphNode oNode, int iTag)
    {
        oNode.Tag = oNode.Tag | (uint)iTag;
    }
}
