/*
 * Keeps the grid's wall data, the wall tile map and the room data in step with a wall object as it
 * is previewed, placed, built and removed. Placing the wall writes PREVIEW into the wall grid and
 * stops preview floors on the cell. Finishing the build dismantles other walls and any floor on
 * the cell, writes the real wall type, sets zones, registers the wall with the room manager, moves
 * moving objects to a free cell and hides picked objects. Disabling the wall clears the solid wall
 * and the room registration. The display methods draw or clear a tile according to the current
 * display type, and SetPosition clears the tile at the old cell before drawing at the new one.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectOnMapWall : ObjectOnMapBuild
{
    public WallType m_eWallType;

    /// <summary>
    /// Set once a tile has been drawn. SetPosition only clears a tile at the old cell when this is
    /// true, so the first positioning after enabling does not clear a tile this object never drew.
    /// </summary>
    private bool m_bDisplayDone = false;
	/// <summary>
	/// True when the last tile drawn used first argument 0, the preview form. OnBuildFinished
	/// checks it to clear that tile before drawing the finished wall.
	/// </summary>
	private bool m_bPreviewDisplay = false;

    public bool m_bCanBeSetOnOtherWall = false;
	/// <summary>
	/// When false, AddWallDisplay and both RemoveWallDisplay overloads do nothing. It is set
	/// through SetUpdateBasicWallDisplay.
	/// </summary>
	private bool m_bUpdateBasicWallDisplay = true;

    /// <summary>
    /// Static count of enabled wall objects, shared by every instance and subclass. OnEnable
    /// increments it and OnDisable decrements it.
    /// </summary>
    public static int m_iNbWall = 0;

    public override void OnEnable()
    {
        base.OnEnable();
        // Reset so that after re-enabling, SetPosition does not clear a tile at a stale old
        // position as if this object had drawn it.
        m_bDisplayDone = false;
        m_iNbWall++;
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // The solid wall is cleared only when four things hold: this object was on the map, the
        // grid map exists, no wall object is found on the cell, and the position is set
        // (NegativeOne marks an unset position).
        if (GridMap.m_sGridMap != null
            && m_bOnMap
            && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(m_oGridPosition) == null
            && !m_oGridPosition.Equals(IntVector2.NegativeOne))
        {
            GridMap.m_sGridMap.RemoveSolidWall(m_oGridPosition.x, m_oGridPosition.y);
        }

        // Only walls whose build finished are unregistered from rooms. This mirrors
        // OnBuildFinished, which is where AddWall is called.
        if (m_bBuildFinished
            && RoomManager.m_sRoomManager != null
            && !m_oGridPosition.Equals(IntVector2.NegativeOne))
        {
            RoomManager.m_sRoomManager.RefreshCLosingWall(m_oGridPosition);
            RoomManager.m_sRoomManager.RemoveWall(this, m_oGridPosition);
        }
        m_iNbWall--;
    }

	public override void Start()
	{
	    base.Start();
	}

    public override void Awake()
    {
        base.Awake();
    }

	public void SetUpdateBasicWallDisplay(bool bUpdateDisplay)
	{
		m_bUpdateBasicWallDisplay = bUpdateDisplay;
	}

	/// <summary>
	/// Uses the current grid position. The flag is checked here and again in the overload it calls.
	/// </summary>
	public virtual void RemoveWallDisplay()
	{
	    if (m_bUpdateBasicWallDisplay)
	    {
            RemoveWallDisplay(m_oGridPosition.x, m_oGridPosition.y);
        }
	}

	/// <summary>
	/// Clears the tile at the given cell. ON_MAP display clears with first argument 1, while
	/// PREVIEW and PREVIEW_CAN_T_ON_POSITION clear with first argument 0, which matches the
	/// arguments AddWallDisplay used to draw them.
	/// </summary>
	public virtual void RemoveWallDisplay(int iCoordX, int iCoordY)
    {
        if (m_bUpdateBasicWallDisplay)
        {
            if (GridMap.m_sGridMap != null && !m_oGridPosition.Equals(IntVector2.NegativeOne))
            {
                WallType eWall = GridMap.m_sGridMap.m_oWallTypeGrid[iCoordX, iCoordY];
                // Returns without clearing anything when this object is an off-map preview and the
                // wall grid at the cell holds PREVIEW, the value SetOnMap writes for a placed wall
                // that is not yet built.
                if (!m_bOnMap && eWall != WallType.NO_WALL && m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW && eWall == WallType.PREVIEW)
                {
                    return;
                }
            }

            if (m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP)
            {
                if (GridMap.m_sGridMap != null)
                {
                    GridMap.m_sGridMap.m_oTileMapWall.Remove(1, iCoordX, iCoordY);
                }
            }

            if (m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW || m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION)
            {
                if (GridMap.m_sGridMap != null)
                {
                    GridMap.m_sGridMap.m_oTileMapWall.Remove(0, iCoordX, iCoordY);
                }
            }
        }
    }

	/// <summary>
	/// Draws the tile at the current cell. ON_MAP uses first argument 1, with tile 2 plus the wall
	/// type once built (a wall type of value 3 gives tile 5) and tile 0 while under construction.
	/// PREVIEW uses argument 0 with tile 0. PREVIEW_CAN_T_ON_POSITION uses argument 0 with tile 1.
	/// </summary>
	public virtual void AddWallDisplay()
	{
	    if (m_bUpdateBasicWallDisplay)
	    {
	        if (m_oTypeDisplay == ObjectOnMapDisplayType.ON_MAP)
	        {
	            if (GridMap.m_sGridMap != null)
	            {
	                if (m_bBuildFinished)
	                {
		                m_bPreviewDisplay = false;
                        GridMap.m_sGridMap.m_oTileMapWall.Add(1, m_oGridPosition.x, m_oGridPosition.y, 2 + (int)m_eWallType);
	                }
	                else
	                {
		                m_bPreviewDisplay = false;
                        GridMap.m_sGridMap.m_oTileMapWall.Add(1, m_oGridPosition.x, m_oGridPosition.y, 0);
	                }
	            }
	        }

	        if (m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW)
	        {
	            if (GridMap.m_sGridMap != null)
	            {
		            m_bPreviewDisplay = true;
                    GridMap.m_sGridMap.m_oTileMapWall.Add(0, m_oGridPosition.x, m_oGridPosition.y, 0);
	            }
	        }

	        if (m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW_CAN_T_ON_POSITION)
	        {
	            if (GridMap.m_sGridMap != null)
	            {
		            m_bPreviewDisplay = true;
                    GridMap.m_sGridMap.m_oTileMapWall.Add(0, m_oGridPosition.x, m_oGridPosition.y, 1);
	            }
	        }

            // Set even when no display branch matched or the grid map is missing.
            m_bDisplayDone = true;
        }
    }

    /// <summary>
    /// After the base placement, checks whether another wall object on the cell is already built
    /// with a real type (neither PREVIEW nor NO_WALL).
    /// </summary>
    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        List<ObjectOnMapWall> oObjectOnMapWallList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapWall>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));
        bool bObjectOnMapWallBuildFinish = false;
        foreach (ObjectOnMapWall oObjectOnMapWall in oObjectOnMapWallList)
        {
            if (oObjectOnMapWall != this && oObjectOnMapWall.IsBuildFinish() && oObjectOnMapWall.m_eWallType != WallType.PREVIEW && oObjectOnMapWall.m_eWallType != WallType.NO_WALL)
            {
                bObjectOnMapWallBuildFinish = true;
            }
        }

		// PREVIEW is written only when neither this wall nor another wall on the cell is built, so
		// an existing built wall type is not overwritten.
		if (!m_bBuildFinished && !bObjectOnMapWallBuildFinish)
		{
			GridMap.m_sGridMap.MakeSolidWall(m_oGridPosition.x, m_oGridPosition.y, WallType.PREVIEW);
		}

        // Construction stops only for floors shown as PREVIEW on this cell. Built floors are
        // handled later in OnBuildFinished.
        List<ObjectOnMapFloor> oFloorOnMapList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));
        foreach (ObjectOnMapFloor oFloorOnMap in oFloorOnMapList)
        {
            if (oFloorOnMap.m_oTypeDisplay == ObjectOnMapDisplayType.PREVIEW)
            {
                oFloorOnMap.StopConstruction();
            }
        }
    }

    public override void OnBuildFinished()
    {
        // When the wall grid holds any wall type, such as PREVIEW from SetOnMap or an older built
        // wall, every other wall object on the cell is dismantled so this one takes its place.
        if (GridMap.m_sGridMap.m_oWallTypeGrid[m_oGridPosition.x, m_oGridPosition.y] != WallType.NO_WALL)
        {
            List<ObjectOnMapWall> oObjectOnMapWallList = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapWall>(m_oGridPosition);
            foreach (ObjectOnMapWall oObjectOnMapWall in oObjectOnMapWallList)
            {
                if (oObjectOnMapWall != this)
                {
                    oObjectOnMapWall.Dismantle();
                }
            }
        }
		
		// Clears the preview tile before base.OnBuildFinished, while m_bPreviewDisplay still
		// describes how the tile was drawn.
		if(m_bPreviewDisplay)
		{
			RemoveWallDisplay();
		}
		
		base.OnBuildFinished();

		// Replaces the PREVIEW value, or any earlier type, with this wall's own type.
		GridMap.m_sGridMap.MakeSolidWall(m_oGridPosition.x, m_oGridPosition.y, m_eWallType);

        // When the floor grid records a floor on this cell, the floor object found there is
        // dismantled.
        if (GridMap.m_sGridMap.m_oFloorTypeGrid[m_oGridPosition.x, m_oGridPosition.y] != FloorType.NO_FLOOR)
        {
            GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y)).Dismantle();
        }

        // Zones are set only once the map has finished loading.
        if (MapManager.m_bIsMapLoaded)
        {
            GridMap.m_sGridMap.SetZone(m_oGridPosition.x, m_oGridPosition.y, GridMap.ZoneType.BLOOD_ZONE, true);
            GridMap.m_sGridMap.SetZone(m_oGridPosition.x, m_oGridPosition.y, GridMap.ZoneType.FIRE_ZONE, true);
        }

        // Refresh runs before AddWall, in the same order OnDisable uses with RemoveWall.
        RoomManager.m_sRoomManager.RefreshCLosingWall(m_oGridPosition);
        RoomManager.m_sRoomManager.AddWall(this, m_oGridPosition);

        //Re-position moving on map
        List<ObjectOnMapMoving> oObjectOnMapMovingList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapMoving>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));
        // One free position is computed from the nearest free block, and every moving object on
        // the cell is moved to that same cell centre.
        if (oObjectOnMapMovingList.Count > 0)
        {
            Vector3 vPosition = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetNearestFreeBlock(m_oGridPosition));
            foreach (ObjectOnMapMoving oObjectOnMapMovingList2 in oObjectOnMapMovingList)
            {
                oObjectOnMapMovingList2.SetPosition(vPosition);
            }
        }

        // Picked objects on the cell are deactivated rather than moved.
        List<ObjectOnMapGetPicked> oObjectOnMapPickedMovingList = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapGetPicked>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));
        foreach (ObjectOnMapGetPicked oObjectOnMapPickedMovingList2 in oObjectOnMapPickedMovingList)
        {
            oObjectOnMapPickedMovingList2.gameObject.SetActive(false);
        }
    }

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);

	    // The old tile is cleared only when the cell changed, the old position is set and a tile
	    // was drawn before. For example, moving from (2,3) to (2,4) clears (2,3) and then draws at
	    // (2,4).
	    if (!m_oOldGridPos.Equals(m_oGridPosition) && !m_oOldGridPos.Equals(IntVector2.NegativeOne) && m_bDisplayDone)
	    {
			RemoveWallDisplay(m_oOldGridPos.x, m_oOldGridPos.y);
        }
        AddWallDisplay();
        m_bDisplayDone = true;
	}

    public override void SetDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        base.SetDisplay(eObjectOnMapDisplayType);
        // Redraws the tile for the new display type after the base switch.
        AddWallDisplay();
    }

    public override void RemoveDisplay(ObjectOnMapDisplayType eObjectOnMapDisplayType)
    {
        base.RemoveDisplay(eObjectOnMapDisplayType);
        // Clears the tile after the base call, using whatever display type is current at that
        // point.
        RemoveWallDisplay();
    }

    public override void Highlight()
    {
        base.Highlight();

        // Tints the wall tile at the cell. StopHighlight restores it to white.
        GridMap.m_sGridMap.m_oTileMapWall.SetTileColor(m_oGridPosition.x, m_oGridPosition.y, ColorManager.DarkRed);
    }

    public override void StopHighlight()
    {
        base.StopHighlight();
        GridMap.m_sGridMap.m_oTileMapWall.SetTileColor(m_oGridPosition.x, m_oGridPosition.y, ColorManager.White);
    }

    public override bool CanSet(int iGridX, int iGridY)
    {
        IntVector2 oIntVector = new IntVector2(iGridX, iGridY);

        // A wall can go on a cell only if the base rule allows it, the cell has no road, furniture
        // or door object, and the cell is not marked in the working position grid.
        return base.CanSet(iGridX, iGridY)
            && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapRoad>(oIntVector) == null
            && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFurniture>(oIntVector) == null
            && !GridMap.m_sGridMap.m_oWorkingPosGrid[iGridX, iGridY]
            && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapDoor>(oIntVector) == null;
    }
}
