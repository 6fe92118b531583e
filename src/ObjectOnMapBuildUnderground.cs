/*
 * Underground placement skips the base checks: a cell is valid whenever it holds no object of this
 * same type.
 */
using UnityEngine;

public class ObjectOnMapBuildUnderground : ObjectOnMapBuild
{
    public override bool CanSet(int iGridX, int iGridY)
    {
        ObjectOnMap oObjectOnMap = GridMap.m_sGridMap.GetObjectOnMap(new IntVector2(iGridX, iGridY), GetObjectOnMapType());

        return oObjectOnMap == null;
    }
}
