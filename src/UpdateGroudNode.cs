/*
 * Sets each updated node walkable or not from GridMap.IsWalkable at the grid cell under the node.
 * Node positions are scaled by 0.001 to world units. Nodes are left unchanged when no grid map
 * exists.
 */
using Pathfinding;

public class UpdateGroudNode : GraphUpdateObject
{
    private const float CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR = 0.001f;
    public override void Apply(GraphNode node)
    {
        base.Apply(node);

        if (GridMap.m_sGridMap != null)
        {
            // Only x and y are used to find the cell, and z is ignored.
            IntVector2 oIntVector2 = GridMap.m_sGridMap.GetGridPositionFromWorldPos(node.position.x * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR, node.position.y * CONVERT_PATHFINDING_POS_TO_WORLD_POS_FACTOR);

            if (!GridMap.m_sGridMap.IsWalkable(oIntVector2.x, oIntVector2.y))
            {
                node.Walkable = false;
            }
            else
            {
                node.Walkable = true;
            }
        }
    }
}
