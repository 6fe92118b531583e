using UnityEngine;

public class ObjectOnMapRoad : ObjectOnMapBuild
{
    public int[] m_oSprite_ToID; 
    public float m_fSpeedAccelerate = 1.2f;

    public override void OnEnable()
    {
        base.OnEnable();
        // Picks one sprite ID at random each time the road is enabled, so the array must hold at
        // least one entry or Random.Range(0, 0) returns 0 and indexing fails.
        int iRandomIndex = Random.Range(0, m_oSprite_ToID.Length);
        GetComponent<ObjectOnMapFuncSpriteBuild>().m_oCurrentSpriteList[0].SetSprite(m_oSprite_ToID[iRandomIndex]);

        m_bBuildFinished = true;
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // The grid may already be gone during scene teardown, and an unfinished road never changed
        // ground speed, so there is nothing to recompute; nor has a road never placed (a pool's
        // fresh copy, woken and put away).
        if (GridMap.m_sGridMap != null && m_bBuildFinished && m_bOnMap)
        {
            UpdateGround();
        }
    }

    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        OnBuildFinished();

        // A road touching the left edge (x 0) or the right edge (x + width equals the grid width)
        // becomes an entry point for passing vehicles.
        if (m_oGridPosition.x == 0)
        {
            GridMap.m_sGridMap.m_oRoadEnterPosition.Add(GetCenterWorldPos());
        }
        else if(m_oGridPosition.x + m_iGridWidth == GridMap.m_sGridMap.m_iNbWidthSubdiv)
        {
            GridMap.m_sGridMap.m_oRoadEnterPosition.Add(GetCenterWorldPos());
        }
    }

    override public void OnBuildFinished()
    {
        base.OnBuildFinished();

        if(GridMap.m_sGridMap != null)
        {
            UpdateGround();
        }
    }

    private void UpdateGround()
    {
        for (int iX = m_oGridPosition.x; iX < m_oGridPosition.x + m_iGridWidth; iX++)
        {
            // Grid y runs downward from the anchor, so a height of 2 at y 5 covers rows 5 and 4.
            for (int iY = m_oGridPosition.y; iY > m_oGridPosition.y - m_iGridHeight; iY--)
            {
                GridMap.m_sGridMap.UpdateGroundSpeed(new IntVector2(iX, iY));

                GridMap.m_sGridMap.UpdateGroundPathFindTag(new IntVector2(iX, iY));
            }
        }
    }
}
