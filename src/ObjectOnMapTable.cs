/*
 * Manages a table's plates and its neighbouring chairs. The taken plate positions live in a list.
 * Any change to it, to the build state, to enabling, or to the room-type activation tells each
 * chair in the cells around the table to refresh its availability. GetPlatePosition gives a chair
 * the world position of the nearest active plate.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapTable : ObjectOnMapFurniture
{
    public GameObject[] m_oPlatePositionList;
    /// <summary>
    /// Grid positions of plates in use. It is cleared on each enable.
    /// </summary>
    private List<IntVector2> m_bPlatePositionTaken = new List<IntVector2>();

    public override void OnEnable()
    {
        base.OnEnable();
        GetComponent<ObjectOnMapFuncActiveOnRoomType>().m_oOnActiveRefreshWhenChanged += UpdateNearChair;
        m_bPlatePositionTaken.Clear();
    }

    public override void OnDisable()
    {
        base.OnDisable();
        GetComponent<ObjectOnMapFuncActiveOnRoomType>().m_oOnActiveRefreshWhenChanged -= UpdateNearChair;
        // Refreshes once more after unhooking, so nearby chairs see the table go.
        UpdateNearChair();
    }

    override public void OnBuildFinished()
    {
        base.OnBuildFinished();
        UpdateNearChair();
    }

    /// <summary>
    /// Checks the ring of cells next to the table's footprint, without its corners. Rows run
    /// downward from m_oGridPosition.y. For a table at (5,10) of width 2 and height 1, it checks
    /// (5,11), (6,11), (5,9), (6,9), (4,10) and (7,10).
    /// </summary>
    private void UpdateNearChair()
    {
        if (GridMap.m_sGridMap != null)
        {
            for (int iWidth = 0; iWidth < m_iGridWidth; iWidth++)
            {
                UpdateChairAtPos(new IntVector2(m_oGridPosition.x + iWidth, m_oGridPosition.y + 1));
                UpdateChairAtPos(new IntVector2(m_oGridPosition.x + iWidth, m_oGridPosition.y - m_iGridHeight));
            }

            for (int iHeight = 0; iHeight < m_iGridHeight; iHeight++)
            {
                UpdateChairAtPos(new IntVector2(m_oGridPosition.x - 1, m_oGridPosition.y - iHeight));
                UpdateChairAtPos(new IntVector2(m_oGridPosition.x + m_iGridWidth, m_oGridPosition.y - iHeight));
            }
        }
    }

    private void UpdateChairAtPos(IntVector2 oPossibleChairPos)
    {
        // Only cells that hold a chair are refreshed.
        ObjectOnMapChair oChair = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapChair>(oPossibleChairPos);
        if (oChair != null)
        {
            oChair.UpdateAvailabe();
        }
    }

    public bool IsPlateTake(IntVector2 oPlatePosition)
    {
        for (int i = 0; i < m_bPlatePositionTaken.Count; i++)
        {
            if (m_bPlatePositionTaken[i].Equals(oPlatePosition))
            {
                return true;
            }
        }
        return false;
    }

    public void TakePlate(IntVector2 oPlatePosition)
    {
        // Duplicates are not checked. A position added twice needs two releases.
        m_bPlatePositionTaken.Add(oPlatePosition);
        UpdateNearChair();
    }

    public void ReleasePlate(IntVector2 oPlatePosition)
    {
        // Removes one matching entry. A position that was not taken is ignored.
        m_bPlatePositionTaken.Remove(oPlatePosition);
        UpdateNearChair();
    }

    /// <summary>
    /// Picks the active plate at the least squared distance from the chair's centre; squared
    /// distance keeps the same order as real distance.
    /// </summary>
    public Vector3 GetPlatePosition(ObjectOnMapChair oChair)
    {
        Vector3 vChairPosition = oChair.GetCenterWorldPos();
        float fMinDistance = float.MaxValue;
        GameObject oOptimalPlateSmokeHouse = null;
        foreach (GameObject oPlate in m_oPlatePositionList)
        {
            if (oPlate.activeInHierarchy)
            {
                float fPlateDistance = Vector3.SqrMagnitude(vChairPosition - oPlate.transform.position);
                if (fPlateDistance < fMinDistance)
                {
                    fMinDistance = fPlateDistance;
                    oOptimalPlateSmokeHouse = oPlate;
                }
            }
        }

        // No active plate: the assert fires and the zero vector is returned.
        if (oOptimalPlateSmokeHouse == null)
        {
            Error.Assert(false);
            return Vector3.zero;
        }

        return oOptimalPlateSmokeHouse.transform.position;
    }
}
