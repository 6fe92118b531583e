/*
 * Adds or removes a tag value on every graph node whose scaled position lies strictly within the
 * given radius of m_oPositionCenter. It uses a squared distance compared against m_fRangeSquare.
 */
using Pathfinding;
using UnityEngine;

public class TagPathFindRange : GraphUpdateObject
{
    private const float CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR = 0.001f;
    public Vector3 m_oPositionCenter;
    public float m_fRangeSquare;
    public int m_iTag;
    public ApplyOnNode m_oApplyOnNodeFunction;

    public override void Apply(GraphNode node)
    {
        base.Apply(node);

        Vector3 vPos = new Vector3(node.position.x * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR - m_oPositionCenter.x,
            node.position.y * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR - m_oPositionCenter.y,
            node.position.z * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR - m_oPositionCenter.z);

        // The comparison is strict. With a range of 2 (square 4), a node at offset (1.5, 1.5, 0)
        // has 4.5 and is not tagged, and a node at exactly distance 2 is also excluded.
        if (Vector3.SqrMagnitude(vPos) < m_fRangeSquare)
        {
            m_oApplyOnNodeFunction(node, m_iTag);
        }
    }

    public void RemoveTag(GraphNode oNode, int iTag)
    {
        // Clears the tag's bits by masking with its complement, and AddTag ORs them in.
        oNode.Tag = oNode.Tag & (uint)~iTag;
    }

    public void AddTag(GraphNode oNode, int iTag)
    {
        oNode.Tag = oNode.Tag | (uint)iTag;
    }
}
