/*
 * Keeps the grid's floor-or-ground occupancy in step with this building. GridMap refreshes this
 * object when it is placed while unbuilt, when its build finishes, and when it is disabled after
 * being built or placed on the map.
 */
using UnityEngine;

// A object on build manager 
public class ObjectOnMapBuildOnFloorOrGround : ObjectOnMapBuild
{

    public bool m_bCanWalkOnIt;
    public bool m_bCanBeBuildOnWorkingPos = false;

    public override void OnDisable()
    {
        base.OnDisable();

        // The null check skips the refresh while the grid itself is being torn down.
        if (GridMap.m_sGridMap != null)
        {
            if (IsBuildFinish() || m_bOnMap)
            {
                GridMap.m_sGridMap.RefreshObjectOnFloor(this);
            }
        }
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        if (!IsBuildFinish())
        {
            GridMap.m_sGridMap.RefreshObjectOnFloor(this);
        }
    }

    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // Both branches make the same call, so m_bCanWalkOnIt does not change what happens here.
        if (m_bCanWalkOnIt)
        {
            GridMap.m_sGridMap.RefreshObjectOnFloor(this);
        }
        else
        {
            GridMap.m_sGridMap.RefreshObjectOnFloor(this);
        }
    }
}
