/*
 * Places a buildable directly on the ground. A cell is accepted when it holds no other ground
 * build, passes the base checks, is walkable, has nothing on its floor or ground and is not a
 * working position. It must also have no road unless m_bOnRoad allows one. The info text is
 * prefixed with the on-ground label.
 */
using UnityEngine;

public class ObjectOnMapBuildGround : ObjectOnMapBuildOnFloorOrGround
{
    public bool m_bOnRoad;

    public override bool CanSet(int iGridX, int iGridY)
    {

        return
               (GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(new IntVector2(iGridX, iGridY))) == null &&
               base.CanSet(iGridX, iGridY) &&
               GridMap.m_sGridMap.IsWalkable(iGridX, iGridY) &&
               GridMap.m_sGridMap.m_oObjectOnFloorOrGroundGrid[iGridX, iGridY] == ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND &&
               !GridMap.m_sGridMap.m_oWorkingPosGrid[iGridX, iGridY] &&
               (m_bOnRoad || GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapRoad>(new IntVector2(iGridX, iGridY)).Count == 0);
    }

    public override string GetExtraInfoCaract()
    {
        var oSB = new System.Text.StringBuilder();
        oSB.AppendLine(ScriptLocalization.BUILD_ON_GROUND);
        oSB.AppendLine(base.GetExtraInfoCaract());

        return oSB.ToString();
    }
}
