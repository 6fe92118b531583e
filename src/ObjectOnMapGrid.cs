/// <summary>
/// Map object that covers a rectangle of grid cells, m_iGridWidth by m_iGridHeight, anchored at its
/// upper-left cell. Positions snap to cells, the object registers with the grid map when added or
/// removed, and its grid position and size are saved.
/// </summary>
public class ObjectOnMapGrid : ObjectOnMap
{
    public int m_iGridWidth = 1;
    public int m_iGridHeight = 1;

    [UnityEngine.HideInInspector]
    public bool m_bIsFunctionActive = true;

    public override void SetPosition(UnityEngine.Vector3 vPosition)
    {
        // Snaps any world position to the upper-left corner of the cell that contains it.
        base.SetPosition(GridMap.m_sGridMap.GetWorldPosUperLeftFromGridPosition(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vPosition)));
    }

    public override void AddOnMap()
    {
        base.AddOnMap();
		GridMap.m_sGridMap.AddObjectOnMapGrid(this);
    }
    public override void RemoveOnMap()
    {
        base.RemoveOnMap();
		GridMap.m_sGridMap.RemoveObjectOnMapGrid(this);
    }

    public override void OnDisable()
    {
        base.OnDisable();
    }

	public virtual bool CanSet(int iGridX, int iGridY)
    {
        return GridMap.m_sGridMap.IsValidGridCoordinate(iGridX, iGridY);
    }

    public override void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.AddData(oData);

        oData["m_oGridPosition"] = Newtonsoft.Json.Linq.JToken.FromObject(m_oGridPosition);
        oData["m_iGridWidth"] = m_iGridWidth;
        oData["m_iGridHeight"] = m_iGridHeight;
    }

    public override void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        base.GetData(oData);

        // These keys are read by direct indexing, so they must be present in the saved data.
        m_oGridPosition = oData["m_oGridPosition"].ToObject<IntVector2>();
        m_iGridWidth = oData["m_iGridWidth"].ToObject<int>();
        m_iGridHeight = oData["m_iGridHeight"].ToObject<int>();
    }

    public override UnityEngine.Vector3 GetCenterWorldPos()
    {
        if (GridMap.m_sGridMap != null)
        {
            // Offsets by half the footprint, moving y down because rows grow downward. A width of
            // 2 with 32-unit cells adds 32 in x.
            return transform.position + new UnityEngine.Vector3(m_iGridWidth * GridMap.m_sGridMap.m_fCellWidth * 0.5f, -m_iGridHeight * GridMap.m_sGridMap.m_fCellHeight * 0.5f, 0);
        }
        else
        {
            return UnityEngine.Vector3.zero;
        }
    }

    public IntVector2 GetCenterGridPos()
    {
        // Integer division picks the middle cell, or the one before the middle for even sizes.
        // Width 3 gives +1, width 2 gives +0, and height 3 gives -1.
        return m_oGridPosition + new IntVector2((m_iGridWidth - 1) / 2, -(m_iGridHeight - 1) / 2);
    }
}
