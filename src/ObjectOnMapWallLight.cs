/*
 * Allows this furniture only where the base rules pass and the wall grid cell holds any value but
 * NO_WALL.
 */
using UnityEngine;

public class ObjectOnMapWallLight : ObjectOnMapFurniture
{
    public override bool CanSet(int iGridX, int iGridY)
    {
        return base.CanSet(iGridX, iGridY)
            && !(GridMap.m_sGridMap.m_oWallTypeGrid[iGridX, iGridY] == WallType.NO_WALL);
    }
}
