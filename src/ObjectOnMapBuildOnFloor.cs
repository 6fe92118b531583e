/*
 * Places a buildable on top of a floor. A cell is accepted when the base checks pass, a floor
 * object is present and the cell is walkable with nothing on its floor or ground. It must also not
 * be a working position unless m_bCanBeBuildOnWorkingPos is set. The info text is prefixed with
 * the on-floor label.
 */
using UnityEngine;

public class ObjectOnMapBuildOnFloor : ObjectOnMapBuildOnFloorOrGround
{
    public override bool CanSet(int iGridX, int iGridY)
    {
        return
                base.CanSet(iGridX, iGridY) &&
                GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(new IntVector2(iGridX, iGridY)) != null &&
                GridMap.m_sGridMap.IsWalkable(iGridX, iGridY) &&
                GridMap.m_sGridMap.m_oObjectOnFloorOrGroundGrid[iGridX, iGridY] == ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND &&
                (!GridMap.m_sGridMap.m_oWorkingPosGrid[iGridX, iGridY] || m_bCanBeBuildOnWorkingPos);
    }

    public override string GetExtraInfoCaract()
    {
        var oSB = new System.Text.StringBuilder();
        oSB.AppendLine(ScriptLocalization.BUILD_ON_FLOOR);
        oSB.AppendLine(base.GetExtraInfoCaract());

        return oSB.ToString();
    }

}
