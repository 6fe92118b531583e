/*
 * Circular zone whose visible cells are exactly the walkable grid cells.
 */
using UnityEngine;

public class ObjectOnMapFuncCircularLightDisplay : ObjectOnMapFuncCircularZoneTrigger
{
    public override bool IsVisible(int iX, int iY)
    {
        return GridMap.m_sGridMap.IsWalkable(iX,iY);
    }
}
