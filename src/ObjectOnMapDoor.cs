using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq ;

/// <summary>
/// This class represents a door placed on map
/// </summary>
public class ObjectOnMapDoor : ObjectOnMapBuild
{
    /// <summary>
    /// Reset the door state: unlocked, closed and at full life
    /// </summary>
    public override void OnEnable()
    {
        base.OnEnable();
        m_oFuncSpritee = GetComponent<ObjectOnMapFuncSpriteBuild>()  ;
        m_bIsLock    = false        ;
        m_fDoorClose = 1f           ;
        m_fLife      = F_DEFAULT_LIFE;
    }

    public override void SetPosition(Vector3 vPosition)
    {
        base.SetPosition(vPosition);
        RefreshDisplay();
    }

    /// <summary>
    /// Detect if door is horizontal or verticall.
    /// A door inserted in a vertical or horizontal wall.
    ///lateral adjacent cells are not walkable.
    ///opposite sides are walkable.
    /// </summary>
    public void  UpdateIsHorizontal()
    {
        // Horizontal is kept when neither test matches, so a door with no solid cells on either
        // axis shows as horizontal.
        m_bDoorHorizontal = true; // by default
        // door cover an edge of the grid
        // in this case only one situation is possible
        if ((m_oGridPosition.x > 0 && m_oGridPosition.x < GridMap.m_sGridMap.m_iNbWidthSubdiv-1) &&
            (IsGridCellSolidOrPreviewSolid(m_oGridPosition.x-1,m_oGridPosition.y) &&
             IsGridCellSolidOrPreviewSolid(m_oGridPosition.x+m_iGridWidth, m_oGridPosition.y)))
        {
            m_bDoorHorizontal = true;
        }
        else if ((m_oGridPosition.y > 0 && m_oGridPosition.y < GridMap.m_sGridMap.m_iNBHeightSubdiv-1) && 
                 (IsGridCellSolidOrPreviewSolid(m_oGridPosition.x,m_oGridPosition.y-1) &&
                  IsGridCellSolidOrPreviewSolid(m_oGridPosition.x ,m_oGridPosition.y+m_iGridHeight)))
        {
            m_bDoorHorizontal = false;
        }
    }

    /// <summary>
    /// A wall still being built counts as solid here even though its cell may still be walkable.
    /// </summary>
    private bool IsGridCellSolidOrPreviewSolid(int iX, int iY)
    {
        return !GridMap.m_sGridMap.IsWalkable(iX, iY) ||
             GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(new IntVector2(iX,iY)) != null ;
    }

    /// <summary>
    /// A door cell needs no other door, no floor or ground object, and no working position on it.
    /// </summary>
    public override bool CanSet(int iGridX, int iGridY)
    {
        return base.CanSet(iGridX, iGridY) &&
               GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapDoor>(new IntVector2(iGridX, iGridY)) == null &&
             GridMap.m_sGridMap.m_oObjectOnFloorOrGroundGrid[iGridX, iGridY] == ObjectOnFloorOrGroundType.NO_OBJECT_ON_FLOOR_OR_GROUND &&
             !GridMap.m_sGridMap.m_oWorkingPosGrid[ iGridX, iGridY] ;
    }

    protected void UpdateGround()
    {
        GridMap.m_sGridMap.UpdateDoorPathFinding(this);
    }

    #region Door events
    /// <summary>
    /// When a charatcer enter in a door grid pos
    /// </summary>
    public void OnCharacterEnter(Character oCharacter, int iX, int iy)
    {

        // Any value other than fully open counts as closed here, so the open sound and callback
        // run only on the first character to enter.
        if (m_fDoorClose != 0f)
        {
            PlayDoorSound(oCharacter, true);
            OnOpening();
            RefreshDisplay();
        }
    }

    #region opening event
    /// <summary>
    /// What happen when door are opening 
    /// </summary>
    public virtual void OnOpening()
    {
        // 0 marks fully open; IsDoorOpened and OnCaracterStepOndoor test exact values, so only 0
        // and 1 should be stored.
        m_fDoorClose = 0f;
        if (m_oOnDoorOpenOrClose != null)
        {
            m_oOnDoorOpenOrClose();
        }
    }
    #endregion

    /// <summary>
    /// When a character leave a door grid pos
    /// </summary>
    public void OnCharacterLeave(Character oCharacter, int iX, int iy)
    {
        // The door closes only once the cell's character list is empty, so with several walkers it
        // stays open until the last one leaves.
        if (GridMap.m_sGridMap.m_oGridCharacterList[m_oGridPosition.x, m_oGridPosition.y].Count == 0)
        {
            PlayDoorSound(oCharacter, false);
            OnClosing();
            RefreshDisplay();
        }

        if (oCharacter is Victim)
        {
            (oCharacter as Victim).AddDoorCrossed(this);
        }
    }
    #region closing event
    /// <summary>
    /// What happen when door are closing
    /// </summary>
    public virtual void OnClosing()
    {
        m_fDoorClose = 1f;
        if (m_oOnDoorOpenOrClose != null)
        {
            m_oOnDoorOpenOrClose();
        }
    }

    #endregion

    /// <summary>
    /// play the correct sound when a character enter or leave a door
    /// </summary>
    /// <param name="oCharacter">The caracter that enter or leave the door</param>
    /// <param name="bOpeninging">True if the character enter, false if the character leave</param>
    public virtual void PlayDoorSound (Character oCharacter, bool bOpeninging)
    {
        
        if (bOpeninging)
        {
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundDoorOpen, GetCenterWorldPos());
        }
        else
        {
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundDoorClose, GetCenterWorldPos());
        }
    }

    #endregion

    #region case when door are built
    /// <summary>what happend when door was placed</summary>
    public override void OnBuildFinished()
    {
        base.OnBuildFinished();

        // A door built over a wall takes its place, so that wall is dismantled first.
        if ( GridMap.m_sGridMap.m_oWallTypeGrid[m_oGridPosition.x, m_oGridPosition.y] != WallType.NO_WALL )
        {
            GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y)).Dismantle();
        }

        // Step callbacks go on every cell the door covers, while enter and leave callbacks go only
        // on its origin cell.
        for (int iX = m_oGridPosition.x; iX < m_oGridPosition.x + m_iGridWidth; iX++)
        {
            for (int iY = m_oGridPosition.y; iY < m_oGridPosition.y + m_iGridHeight; iY++)
            {
                GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[iX, iY] += OnCaracterStepOndoor;
            }
        }

        if (GridMap.m_sGridMap != null)
        {
            // The door is made solid before the pathfinding update so walkers route through it
            // with its type.
            GridMap.m_sGridMap.MakeSolideDoor(m_oGridPosition.x, m_oGridPosition.y, m_oDoorType);
            UpdateGround();
        }
        // liste door
        RoomManager.m_sRoomManager.AddDoor(this);

        // These registrations must be matched by the removals in OnDisable, or a recycled door
        // would be called twice per step.
        GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oGridPosition.x, m_oGridPosition.y] += OnCharacterEnter;
        GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[m_oGridPosition.x, m_oGridPosition.y] += OnCharacterLeave;

        RefreshDisplay();
        RefreshFrontDoorBuildFinished();
    }

    public override void OnDisable()
    {
        base.OnDisable();

        // Step callbacks, solidity and the room list were set up only after building finished, so
        // they are undone only then; NegativeOne marks a door never placed.
        if (m_bBuildFinished && GridMap.m_sGridMap != null && m_oGridPosition.Equals(IntVector2.NegativeOne) == false )
        {
            for (int iX = m_oGridPosition.x; iX < m_oGridPosition.x + m_iGridWidth; iX++)
            {
                for (int iY = m_oGridPosition.y; iY < m_oGridPosition.y + m_iGridHeight; iY++)
                {
                    GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[iX, iY] -= OnCaracterStepOndoor;
                }
            }
            GridMap.m_sGridMap.RemoveSolidDoor(m_oGridPosition.x, m_oGridPosition.y);
            if (RoomManager.m_sRoomManager != null)
            {
                RoomManager.m_sRoomManager.RemoveDoor(this);
            }
            UpdateGround();
        }

        // Enter and leave callbacks are removed whatever the build state, since -= on a handler
        // that was never added does nothing.
        if (GridMap.m_sGridMap != null && m_oGridPosition.Equals(IntVector2.NegativeOne) == false)
        {
            GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[m_oGridPosition.x, m_oGridPosition.y] -= OnCharacterEnter;
            GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[m_oGridPosition.x, m_oGridPosition.y] -= OnCharacterLeave;
        }

        // The static front door must not point at a disabled door, so a new one is searched for
        // among the rest.
        if (m_oFrontDoor == this)
        {
            m_oFrontDoor = null;
            FullRefreshFrontDoor();
        }
    }

    /// <summary>
    /// what happened when a character step on a door grid pos
    /// </summary>
    /// <param name="oCharacter">The character who enter the door grid pos</param>
    public virtual void OnCaracterStepOndoor(Character oCharacter, int iGridX, int iGridY)
    {
        // Only a fully closed door (exactly 1) makes the AI react; a door that has started to open
        // is ignored.
        if( m_fDoorClose == 1f )
        {
           oCharacter.m_oCharaterAI.FacingClosedDoor(this) ;
        }
    }


    #endregion

    #region Other behaviour
    /// <summary>The opening door animation</summary>
    public IEnumerator OpeningDoor()
    {
        yield return null;
    }

    /// <summary>The Closing door animation</summary>
    public IEnumerator ClosingDoor()
    {
        // Waits in proportion to how far open the door is: with a 1 s duration, closed (1) waits 0
        // s and open (0) waits 1 s.
        yield return new WaitForSeconds((1 - m_fDoorClose) * m_fOpeningDuration);
    }

    /// <summary>Unlock door</summary>
    public void UnlockingDoor()
    {
        if (m_bIsLock)
        {
            m_bIsLock = false ;
            RefreshDisplay();
        }
    }

    /// <summary>Lock door</summary>
    public void LockingDoor()
    {
        if (!m_bIsLock)
        {
            m_bIsLock = true ;
            RefreshDisplay();
        }
    }

    /// <summary>Get if the door is opened</summary>
    /// <returns>True if the door is opened</returns>
    public bool IsDoorOpened()
    {
        // A broken door (life at exactly 0) counts as open whatever its close value.
        return m_fDoorClose != 1f || IsBroken();
    }


    public bool IsBroken()
    {
        return m_fLife == 0f ;
    }

    /// <summary>
    /// Return the one of adjacent position that correspond to the oRoom
    /// oRoom must be one of the neighbouring cell of the door
    /// </summary>
    /// <param name="oRoom">The room for wich we seek the front position</param>
    /// <returns>the grid position that correspond to the front of the door for the roon</returns>
    public IntVector2 GetFrontPosition(RoomManager.Room oRoom)
    {
        // If neither side lies in oRoom, the last side tried is returned, not the door's own cell.
        IntVector2 oResult = m_oGridPosition;
        if (m_bDoorHorizontal)
        {
            oResult = new IntVector2(m_oGridPosition.x, m_oGridPosition.y + 1);
            // A negative floor type means no floor, so the floor object is only read where one
            // exists.
            if (GridMap.m_sGridMap.m_oFloorTypeGrid[oResult.x, oResult.y] >= 0 && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oResult).m_oRoom == oRoom)
            {
                return oResult;
            }
            oResult = new IntVector2(m_oGridPosition.x, m_oGridPosition.y - 1);
            if (GridMap.m_sGridMap.m_oFloorTypeGrid[oResult.x, oResult.y] >= 0 && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oResult).m_oRoom == oRoom)
            {
                return oResult;
            }
        }
        else
        {
            oResult = new IntVector2(m_oGridPosition.x + 1, m_oGridPosition.y);
            if (GridMap.m_sGridMap.m_oFloorTypeGrid[oResult.x, oResult.y] >= 0 && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oResult).m_oRoom == oRoom)
            {
                return oResult;
            }
            oResult = new IntVector2(m_oGridPosition.x - 1, m_oGridPosition.y);
            if (GridMap.m_sGridMap.m_oFloorTypeGrid[oResult.x, oResult.y] >= 0 && GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oResult).m_oRoom == oRoom)
            {
                return oResult;
            }
        }
        return oResult;
    }

    public virtual void RefreshFrontDoorBuildFinished()
    {
        // Hidden doors never become the front door.
        if (m_oDoorType != DoorType.HIDDEN_DOOR )
        {
            // Victim doors always have priority, so only non-victim doors are compared by
            // distance.
            if (m_oFrontDoor == null)
            {
                m_oFrontDoor = this;
            }
            else if(!(m_oFrontDoor is ObjectOnMapDoorVictim)) // les portes victimes ont tjs la prioritées
            {
                // The distance is the sum of city-block distances to both road entrances; e.g.
                // 3+5=8 beats 4+6=10. On a tie the current door stays.
                int iDistanceCurrent = m_oFrontDoor.m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0])) +
                                       m_oFrontDoor.m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[1])) ;

                int iDistanceNew = m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0])) +
                                   m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[1])) ;

                if( iDistanceNew < iDistanceCurrent)
                {
                    m_oFrontDoor = this;
                }
            }
        }
    }

    public void FullRefreshFrontDoor()
    {
        // Any victim door wins outright, and the first in the list is taken.
        if (ObjectOnMapDoorVictim.m_sObjectOnMapVictimDoorList.Count > 0)
        {
            m_oFrontDoor = ObjectOnMapDoorVictim.m_sObjectOnMapVictimDoorList[0];
        }
        else if(ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(GetObjectOnMapType()) && GridMap.m_sGridMap != null)
        {

            // Doors of this door's own map type are searched, so the result depends on which door
            // type calls this.
            List<ObjectOnMap> oObjectList = ObjectOnMap.m_oObjectOnMapListByType[GetObjectOnMapType()];

            int iDistanceCurrent = int.MaxValue;
            foreach (ObjectOnMap oDoor in oObjectList)
            {
                if( (oDoor as ObjectOnMapDoor).m_oDoorType != DoorType.HIDDEN_DOOR)
                {
                    int iDistanceNew = oDoor.m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0])) +
                                       oDoor.m_oGridPosition.CityBlockDistance(GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[1])) ;

                    if (iDistanceNew < iDistanceCurrent)
                    {
                        iDistanceCurrent = iDistanceNew ;
                        m_oFrontDoor = oDoor as ObjectOnMapDoor ;
                    }
                }
              
            }
        }

    }

    public void SetFogOfWar(bool Visible)
    {
        // Watchers are counted per cell, so they are added or removed only when the state changes,
        // to keep the count balanced.
        if (m_bFogOfWarVisible != Visible)
        {
            m_bFogOfWarVisible = Visible;

            if (m_bFogOfWarVisible)
            {
                GridMap.m_sGridMap.AddWatcherFogOfWar(m_oGridPosition.x, m_oGridPosition.y);
            }
            else
            {
                GridMap.m_sGridMap.RemoveWatcherFogOfWar(m_oGridPosition.x, m_oGridPosition.y);
            }
        }
    }

    /// <summary>
    /// A single front door shared by all doors; null when no door qualifies.
    /// </summary>
    public static ObjectOnMapDoor m_oFrontDoor = null;
    #endregion

    #region dump
    /// <summary>
    /// Fill data about the object we want to save in dump
    /// </summary>
    /// <param name="oData">The json Dictionary that will be use to create the dump file</param>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        // The key says OPENED but holds the close value: 1 is closed, 0 is open.
        oData["DOOR_OPENED"] = m_fDoorClose ;
        oData["DOOR_LOCKED"] = m_bIsLock    ;
    }

    /// <summary>
    /// Get Value fromm dump and set them to the gameObject
    /// </summary>
    /// <param name="oData">The json Dictionary that will be use to create the dump file</param>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        // The lock state is read back along with the close value.
        m_fDoorClose = oData["DOOR_OPENED"].ToObject<float>();
        m_bIsLock    = oData["DOOR_LOCKED"].ToObject<bool>();
        // Pathfinding is refreshed because the loaded open state can differ from the default.
        UpdateGround();
    }

    public override void AfterAllObjectOnMapLoad()
    {
        base.AfterAllObjectOnMapLoad();
        RefreshDisplay();
    }

    /// <summary>
    /// While loading, walls are placed after doors, so a wall still under construction on this cell
    /// is stopped instead of being dismantled.
    /// </summary>
    public override void SetOnMap(Vector3 vPosition)
    {
        base.SetOnMap(vPosition);

        // in load mode wall are build after door
        if (GridMap.m_sGridMap != null && GridMap.m_sGridMap.m_oWallTypeGrid[m_oGridPosition.x, m_oGridPosition.y] != WallType.NO_WALL)
        {
            ObjectOnMapWall oWall = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(new IntVector2(m_oGridPosition.x, m_oGridPosition.y));
            if (oWall != null && oWall.IsBuildFinish() == false)
            {
                oWall.StopConstruction();
            }
        }
    }
    #endregion

    #region members
    /// <summary>
    /// References to door lock
    /// </summary>
    public GameObject m_oDoorLock;

    /// <summary>
    /// Is the door is horizontal or vertical
    /// </summary>
    public bool m_bDoorHorizontal;

    public List<RoomManager.Room> m_oRoomList = new List<RoomManager.Room>();

    public DoorType m_oDoorType = DoorType.BASIC_DOOR;

    /// <summary>
    /// The sprite component
    /// </summary>
    protected ObjectOnMapFuncSpriteBuild m_oFuncSpritee;

    /// <summary> is the door lock</summary>
    public bool m_bIsLock;
    /// <summary>1 when the door is closed, 0 when it is open</summary>
    protected float m_fDoorClose = 1f;
    /// <summary>The time to open the door</summary>
    public float m_fOpeningDuration = 1f;

    public float m_fLocking_Unlocking_Duration = 1f;


    public bool m_bVisibleByVictim = true;

    /// <summary>Maximum door life</summary>
    private const float F_DEFAULT_LIFE = 100f;

    /// <summary>Actual door life</summary>
    public float m_fLife;

    public bool m_bFogOfWarVisible;

    public ToolExt.SimpleCallBack m_oOnDoorOpenOrClose;

    /// <summary>
    /// Support Sound :
    /// </summary>
    public SoundName m_oSoundDoorOpen = SoundName.DOOR_OPEN;

    public SoundName m_oSoundDoorClose = SoundName.DOOR_CLOSE;

    public float m_fDoorMovingEndValue = 1f;
    #endregion
}
