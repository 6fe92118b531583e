/*
 * Groups the grid map's floor cells into rooms, and keeps each room's doors, walls, characters,
 * built objects, prestige and room type current as the map changes. Map edits come in through the
 * manager's floor, door and wall methods. These find the rooms on the four orthogonal neighbour
 * cells, then join, split or rebuild them before firing the static change callback. Each Room
 * subscribes to per-cell grid events for its floors, so characters moving and objects being built
 * or removed on those cells update it directly. A static dirty flag, set by most changes, makes
 * Update rebuild one in-game label per room. Saving keeps only each room's first floor cell and
 * its type, and loading applies the type to a room already present at that cell.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class RoomManager : MonoBehaviour
{
    /// <summary>
    /// Thresholds for Room.IsSmall: a room with fewer floors than this, or narrower than the width
    /// below on either axis, counts as small.
    /// </summary>
    private const int I_SMALL_ROOM_NB_FLOOR = 9;
    private const int I_SMALL_ROOM_MIN_WIDE = 3;

    public bool m_bShowDebug = true;

    /// <summary>
    /// Single instance, set in Awake and cleared in OnDestroy. Room code reads it to find the room
    /// list, and checks it for null during teardown.
    /// </summary>
    public static RoomManager m_sRoomManager;

    /// <summary>
    /// Every live room. Room.Destroy removes a room from this list, and AddFloorNoCheckDoor adds
    /// the rooms it creates.
    /// </summary>
    public List<Room> m_oRoomList = new List<Room>();

    /// <summary>
    /// Fired after floor, door and room-type changes so that listeners can refresh. It is static,
    /// so Room code can fire it without a manager reference.
    /// </summary>
    public static ToolExt.SimpleCallBack m_oRoomChangeCallback;

    /// <summary>
    /// Dirty flag for the room labels. It is static so any Room method can set it. Update consumes
    /// it at most once per frame, however many changes set it.
    /// </summary>
    public static bool m_bRoomNeedUpdate;

    void Awake()
    {
        m_sRoomManager = this;
        // Starting dirty makes the first Update build labels for whatever rooms exist by then.
        m_bRoomNeedUpdate = true;
    }

    void OnDestroy()
    {
        // The instance is cleared before the loop on purpose. Room.Destroy removes itself from
        // m_oRoomList only while the instance is non-null, so clearing it first keeps the list
        // from being changed while the foreach walks it, which would throw.
        m_sRoomManager = null;
        foreach(Room room in m_oRoomList)
        {
            room.Destroy();
        }
        m_oRoomList.Clear();
    }

    /// <summary>
    /// Adds a floor to the room system only when its cell holds no door. A floor under a door stays
    /// outside every room and is handled by AddDoor and RemoveDoor.
    /// </summary>
    public void AddFloorCheckDoor(ObjectOnMapFloor oFloor)
    {
        if(GridMap.m_sGridMap.m_oDoorTypeGrid[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] == DoorType.NO_DOOR)
        {
            AddFloorNoCheckDoor(oFloor);
        }
    }
    /// <summary>
    /// Puts a floor into a room. If the floor touches existing rooms orthogonally, it joins the
    /// first one found and any others are merged into that one. Otherwise it starts a new room.
    /// Example: a floor with room A on its +x side and room B on its -y side joins A, because +x is
    /// checked first, and B is then merged into A.
    /// </summary>
    public void AddFloorNoCheckDoor(ObjectOnMapFloor oFloor)
    {
        List<Room> oOldRoomList = GetRoomNear(oFloor.m_oGridPosition);

        if (oOldRoomList.Count > 0)
        {
            // Added before the fusion, so after merging, oFloor.m_oRoom is the surviving room used
            // below.
            oOldRoomList[0].AddFloor(oFloor);
            if (oOldRoomList.Count > 1)
            {
                // Fusion
                RoomFusion(oOldRoomList);
            }
        }
        else
        {
            m_oRoomList.Add(new Room(oFloor));
        }

        m_bRoomNeedUpdate = true;

        // By this point the floor's room is the merged or new room. It takes a type from its
        // objects if it has none.
        oFloor.m_oRoom.UpdateRoomTypeOnAddGridObject();


        if (m_oRoomChangeCallback != null)
            m_oRoomChangeCallback();
    }

    /// <summary>
    /// Removes a floor from its room. Removal can split the room only if the floor had several
    /// floor neighbours, so those neighbours are counted first over all eight surrounding cells,
    /// diagonals included. Any floor type above NO_FLOOR counts, whichever room it belongs to.
    /// Cells off the grid are skipped.
    /// </summary>
    public void RemoveFloor(ObjectOnMapFloor oFloor)
    {
        int iNbFloorNear = 0;
        // count floor :
        for (int iX = -1; iX < 2; iX++)
        {
            for (int iY = -1; iY < 2; iY++ )
            {
                if(iX != 0 || iY != 0)
                {
                    int iPosX = oFloor.m_oGridPosition.x + iX;
                    int iPosY = oFloor.m_oGridPosition.y + iY;

                    if (GridMap.m_sGridMap.IsValidGridCoordinate(iPosX, iPosY))
                    {
                        if (GridMap.m_sGridMap.m_oFloorTypeGrid[iPosX, iPosY] > FloorType.NO_FLOOR)
                        {
                            iNbFloorNear++;
                        }
                    }
                }
            }
        }

        // With two or more floor neighbours the room might split. The whole room is destroyed and
        // its other floors are re-added one at a time. Re-adding joins and merges them into one
        // room per connected piece. Example: removing the middle cell of a 1x3 corridor leaves two
        // separate one-cell rooms.
        if (iNbFloorNear > 1)
        {// Delete Room parse to create new one
                // The floor list is copied first because Destroy clears m_oRoomFloors.
                List<ObjectOnMapFloor> oFloors = new List<ObjectOnMapFloor>(oFloor.m_oRoom.m_oRoomFloors);
                oFloors.Remove(oFloor);

                oFloor.m_oRoom.Destroy();

                foreach (ObjectOnMapFloor tmpFloor in oFloors)
                {
                    AddFloorNoCheckDoor(tmpFloor);
                }

                // The rebuilt rooms start untyped. Each one takes a type from its objects here,
                // and rooms that already got one while being rebuilt are left alone.
                foreach (ObjectOnMapFloor tmpFloor in oFloors)
                {
                    if(tmpFloor.m_oRoom.m_oRoomType == RoomType.ROOM_NOTYPE)
                    {
                        tmpFloor.m_oRoom.SetNewRoomTypeFromObject();
                    }
                }
        }
        else
        {// Easy delete
            // With at most one floor neighbour, the remaining floors stay connected, so the floor
            // is simply removed. Room.RemoveFloor destroys the room if this was its last floor.
            oFloor.m_oRoom.RemoveFloor(oFloor);
        }

        m_bRoomNeedUpdate = true;

        if (m_oRoomChangeCallback != null)
            m_oRoomChangeCallback();
    }

    /// <summary>
    /// A door placed on a floor cell takes that floor out of its room, unless the cell holds more
    /// than one floor object or the floor is a pathway. Afterwards every room orthogonally adjacent
    /// to the door rebuilds its door list and its closed state, and notifies its listeners.
    /// </summary>
    public void AddDoor(ObjectOnMapDoor oDoor)
    {
        if (GridMap.m_sGridMap.m_oFloorTypeGrid[oDoor.m_oGridPosition.x, oDoor.m_oGridPosition.y] != FloorType.NO_FLOOR)
        {
            List<ObjectOnMapFloor> oFloors = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(oDoor.m_oGridPosition);
            if(oFloors.Count == 1 && !oFloors[0].m_bPathway)
            {
                RemoveFloor(oFloors[0]);
            }
        }

        List<Room> oRooms = GetRoomNear(oDoor.m_oGridPosition);
        foreach (Room tmpRoom in oRooms)
        {
            tmpRoom.UpdateDoor();
            tmpRoom.UpdateIsClose();

            if (tmpRoom.m_oRoomStatusChangeCallback != null)
                tmpRoom.m_oRoomStatusChangeCallback();
        }

        if (m_oRoomChangeCallback != null)
            m_oRoomChangeCallback();
    }

    /// <summary>
    /// Detaches the door from every room on both sides of the link, then puts the floor under it
    /// back into the room system if the cell holds exactly one floor object. The neighbouring rooms
    /// then recompute their doors and closed state, as AddDoor does.
    /// </summary>
    public void RemoveDoor(ObjectOnMapDoor oDoor)
    {
        foreach (Room tmpRoom in oDoor.m_oRoomList)
        {
            tmpRoom.m_oRoomDoors.Remove(oDoor);
        }
        // The door's own list is cleared after the loop because the loop walks it.
        oDoor.m_oRoomList.Clear();

        if (GridMap.m_sGridMap.m_oFloorTypeGrid[oDoor.m_oGridPosition.x, oDoor.m_oGridPosition.y] != FloorType.NO_FLOOR)
        {
            List<ObjectOnMapFloor> oFloors = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(oDoor.m_oGridPosition);
            if (oFloors.Count == 1)
            {
                AddFloorNoCheckDoor(oFloors[0]);
            }
        }

        List<Room> oRooms = GetRoomNear(oDoor.m_oGridPosition);
        foreach (Room tmpRoom in oRooms)
        {
            tmpRoom.UpdateDoor();
            tmpRoom.UpdateIsClose();

            if (tmpRoom.m_oRoomStatusChangeCallback != null)
                tmpRoom.m_oRoomStatusChangeCallback();
        }

        if (m_oRoomChangeCallback != null)
            m_oRoomChangeCallback();
      }

    /// <summary>
    /// Recomputes only the closed state, and with it the fog of war, for rooms orthogonally
    /// adjacent to the cell. Door lists are left unchanged.
    /// </summary>
    public void RefreshCLosingWall(IntVector2 oGridPosition)
    {
        List<Room> oRooms = GetRoomNear(oGridPosition);

        foreach (Room tmpRoom in oRooms)
        {
            tmpRoom.UpdateIsClose();

            if (tmpRoom.m_oRoomStatusChangeCallback != null)
                tmpRoom.m_oRoomStatusChangeCallback();
        }
    }

    /// <summary>
    /// Records the wall in each orthogonally adjacent room for prestige. The closed state is not
    /// recomputed here.
    /// </summary>
    public void AddWall(ObjectOnMapWall oWall, IntVector2 oGridPosition)
    {
        List<Room> oRooms = GetRoomNear(oGridPosition);

        foreach (Room tmpRoom in oRooms)
        {
            tmpRoom.AddWall(oWall);
        }
    }

    /// <summary>
    /// Unlike AddWall, this also recomputes the closed state, because removing a wall can open a
    /// room to the outside.
    /// </summary>
    public void RemoveWall(ObjectOnMapWall oWall, IntVector2 oGridPosition)
    {
        List<Room> oRooms = GetRoomNear(oGridPosition);

        foreach (Room tmpRoom in oRooms)
        {
            tmpRoom.RemoveWall(oWall);
            tmpRoom.UpdateIsClose();
            if (tmpRoom.m_oRoomStatusChangeCallback != null)
                tmpRoom.m_oRoomStatusChangeCallback();
        }
    }

    /// <summary>
    /// Returns the room of the first floor object on the cell. It returns null when there is no
    /// grid, the cell is off the grid, the cell has no floor, or that floor belongs to no room.
    /// </summary>
    public Room GetRoom(int iPosX, int iPosY)
    {
        if(GridMap.m_sGridMap != null && GridMap.m_sGridMap.IsValidGridCoordinate(iPosX, iPosY))
        {
            if (GridMap.m_sGridMap.m_oFloorTypeGrid[iPosX, iPosY] != FloorType.NO_FLOOR)
            {
                List<ObjectOnMapFloor> oFloors = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapFloor>(new IntVector2(iPosX, iPosY));
                return oFloors[0].m_oRoom;
            }
        }

        return null;
    }

    /// <summary>
    /// Collects the distinct rooms on the four orthogonal neighbours, in the order +x, -x, +y, -y.
    /// The cell itself is not checked, and the Contains checks keep a room touching two sides from
    /// being listed twice. The list order matters to AddFloorNoCheckDoor, where the first room
    /// found absorbs the others.
    /// </summary>
    private List<Room> GetRoomNear(IntVector2 oGridPosition)
    {
        List<Room> oReturn = new List<Room>();

        Room oRoomTmp = null;

        oRoomTmp = GetRoom(oGridPosition.x + 1, oGridPosition.y);
        if(oRoomTmp != null && !oReturn.Contains(oRoomTmp))
            oReturn.Add(oRoomTmp);

        oRoomTmp = GetRoom(oGridPosition.x - 1, oGridPosition.y);
        if (oRoomTmp != null && !oReturn.Contains(oRoomTmp))
            oReturn.Add(oRoomTmp);

        oRoomTmp = GetRoom(oGridPosition.x, oGridPosition.y + 1);
        if (oRoomTmp != null && !oReturn.Contains(oRoomTmp))
            oReturn.Add(oRoomTmp);

        oRoomTmp = GetRoom(oGridPosition.x, oGridPosition.y - 1);
        if (oRoomTmp != null && !oReturn.Contains(oRoomTmp))
            oReturn.Add(oRoomTmp);

        return oReturn;
    }

    /// <summary>
    /// True only for orthogonal neighbours, where the Manhattan distance is exactly 1. A diagonal
    /// cell gives 2 and the same cell gives 0.
    /// </summary>
    bool IsNear(ObjectOnMapFloor oFloor1, IntVector2 oGridPsoition)
    {
        return ToolExt.AbsInt(oFloor1.m_oGridPosition.x - oGridPsoition.x) + ToolExt.AbsInt(oFloor1.m_oGridPosition.y - oGridPsoition.y) == 1;
    }

    /// <summary>
    /// Merges every room after the first into the first. Each merged room is destroyed along the
    /// way, which removes it from m_oRoomList.
    /// </summary>
    void RoomFusion(List<Room> oRoomToFusion)
    {
        for(int iIndex = 1; iIndex < oRoomToFusion.Count ; iIndex++)
        {
            oRoomToFusion[0].MergeWithOtherRoom(oRoomToFusion[iIndex]);
        }
    }

    /// <summary>
    /// Rebuilds the room labels only when the dirty flag is set. Every label is freed, then one is
    /// placed at each room's bounding-box centre.
    /// </summary>
    void Update()
    {
        if (m_bRoomNeedUpdate)
        {
            // Frees all in-game room labels before rebuilding one per room.
            GUIProvider.m_sGUIProvider.FreeObjectType((int)GUIProvider.GUIType.ROOM_TYPE);

            foreach (Room tmpRoom in m_oRoomList)
            {
                // Rooms are expected to hold at least one floor, since the centre comes from
                // bounds set by floors. A room left empty destroys itself in Room.RemoveFloor.
                Error.Assert(tmpRoom.m_oRoomFloors.Count > 0);
                Vector3 oCenter = tmpRoom.GetCenter();
                GameObject oRoomTypeGUI = GUIProvider.m_sGUIProvider.GetGUIIngame(GUIProvider.GUIType.ROOM_TYPE);
                oRoomTypeGUI.transform.position = oCenter;
                oRoomTypeGUI.GetComponent<RoomTypeGUI>().SetRoom(tmpRoom);
            }

            m_bRoomNeedUpdate = false;
        }
    }

     /// <summary>
     /// One connected set of floor cells. It owns the per-cell event subscriptions for those floors
     /// and the links to their doors and walls. It also keeps the running prestige totals and the
     /// bounding box.
     /// </summary>
     public class Room : ISaveLoad
    {
        /// <summary>
        /// Built objects standing on this room's floors, floors themselves excluded, with no
        /// duplicates. Objects are added only after a Contains check.
        /// </summary>
        private List<ObjectOnMapBuild> m_oObjectBuildListInRoom = new List<ObjectOnMapBuild>();
        /// <summary>
        /// Walls orthogonally adjacent to this room's floors. A wall bordering several of the
        /// room's floors is stored, and its prestige counted, only once.
        /// </summary>
        private HashSet<ObjectOnMapWall> m_oWalls = new HashSet<ObjectOnMapWall>();

        public List<ObjectOnMapFloor> m_oRoomFloors = new List<ObjectOnMapFloor>();
        public List<ObjectOnMapDoor> m_oRoomDoors = new List<ObjectOnMapDoor>();
        public List<Character> m_oCharacterInRoom = new List<Character>();

        /// <summary>
        /// Set from the first object with a room type, or restored from save data.
        /// </summary>
        public RoomType m_oRoomType = RoomType.ROOM_NOTYPE;

        public ToolExt.SimpleCallBack m_oRoomStatusChangeCallback;
        public ToolExt.SimpleCallBack m_oRoomdestroyed;

        public delegate void CharacterCallBack(Character oCharacter);
        public CharacterCallBack m_oCharacterEnterCallback;
        public CharacterCallBack m_oCharacterLeaveCallback;

        /// <summary>
        /// True when no floor has an orthogonal neighbour that is empty ground or off the grid. A
        /// closed room gets full prestige and fog-of-war treatment.
        /// </summary>
        public bool m_bIsClosed = false;
        /// <summary>
        /// True when the floors fill their bounding box completely.
        /// </summary>
        public bool m_bHasFloor = false;
        public bool m_bISmall = false;

        /// <summary>
        /// Running sums kept in step by the Quality methods. GetPrestige adds them up.
        /// </summary>
        private float m_fRoomFloorPrestige = 0.0f;
        private float m_fRoomWallPrestige = 0.0f;
        private float m_fRoomObjectOnMapPrestige = 0.0f;
         //bound for rendering
        private int m_iMinX;
        private int m_iMaxX;
        private int m_iMinY;
        private int m_iMaxY;

        public Room(ObjectOnMapFloor oFirstFloor)
        {
            // The bounds must be seeded from the first floor because UpdateBoundWithFloor only
            // widens them. Starting from the default zeros would stretch the box to the origin.
            ResetBoundingOnFisrtFloor(oFirstFloor);
            AddFloor(oFirstFloor);
        }

        /// <summary>
        /// Adds a floor and refreshes everything that depends on it. The floor goes into the list
        /// first so that the status checks and the prestige push include it. Prestige is then
        /// pushed to all floors, and the room picks up the walls around the new cell.
        /// </summary>
        public void AddFloor(ObjectOnMapFloor oFloor)
        {
            AddFloorToList(oFloor);

            UpdateStatus();
            RoomManager.m_bRoomNeedUpdate = true;

            QualityOnAddFloor(oFloor);
            AddWallAroundFloor(oFloor);
        }
        /// <summary>
        /// Links the floor to this room and subscribes to its cell's events. Characters already
        /// standing on the cell are added directly, since no enter event will fire for them. Each
        /// -= in RemoveFloor and ClearFloor must match one of these +=, or a removed floor would
        /// keep calling back into this room.
        /// </summary>
        private void AddFloorToList(ObjectOnMapFloor oFloor)
        {
            m_oRoomFloors.Add(oFloor);
            oFloor.m_oRoom = this;

            UpdateBoundWithFloor(oFloor);
            UpdateObjectInRoom_OnAddFloor(oFloor);

            foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y])
            {
                m_oCharacterInRoom.Add(oCharacter);
                oCharacter.m_oCallDisable += CharacterDisable;
            }
            
            GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] += CharacterEnteringRoomCallback;
            GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] += CharacterLeavingRoomCallback;

            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] += AddObjectOnMapBuildRoomCallback;
            GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] += RemoveObjectOnMapGridRoomCallback;
        }

        /// <summary>
        /// Removes one floor. The bounds are rebuilt from the remaining floors, because removing a
        /// floor can shrink the box and that cannot be done incrementally. Example: floors at x =
        /// 2, 3 and 4, with the one at 4 removed, leave minX 2 and maxX 3.
        /// </summary>
        public void RemoveFloor(ObjectOnMapFloor oFloor)
        {
            m_oRoomFloors.Remove(oFloor);
            oFloor.m_oRoom = null;

            if (m_oRoomFloors.Count > 0)
            {
                ResetBoundingOnFisrtFloor(m_oRoomFloors[0]);

                for(int iIndex = 1 ; iIndex < m_oRoomFloors.Count ; iIndex++)
                {
                    UpdateBoundWithFloor(m_oRoomFloors[iIndex]);
                }

                // After the floor has left the list, objects on its cell are dropped and objects
                // on neighbouring room cells are added back, so an object also standing on another
                // floor of this room stays listed.
                UpdateObjectInRoom_OnRemoveFloor(oFloor);

                UpdateStatus();

                foreach (Character oCharacter in GridMap.m_sGridMap.m_oGridCharacterList[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y])
                {
                    m_oCharacterInRoom.Remove(oCharacter);
                    oCharacter.m_oCallDisable -= CharacterDisable;
                }

                GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= CharacterEnteringRoomCallback;
                GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= CharacterLeavingRoomCallback;

                GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= AddObjectOnMapBuildRoomCallback;
                GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= RemoveObjectOnMapGridRoomCallback;
                
                RoomManager.m_bRoomNeedUpdate = true;

                QualityOnRemoveFloor(oFloor);
                // Walls are removed after the floor has left the list, so ReAddWall does not treat
                // the removed floor as still being part of this room.
                RemoveWallAroundFloor(oFloor);
            }
            else
            {
                // Removing the last floor destroys the room, which also drops it from the
                // manager's list. The floor is listed again so ClearFloor drops its cell events.
                m_oRoomFloors.Add(oFloor);
                Destroy();
            }
        }

        /// <summary>
        /// Recomputes every derived flag, then lets objects that react to room type refresh and
        /// notifies listeners. UpdateIsClose runs first, and its fog update walks the door list as
        /// it stood before UpdateDoor rebuilds it.
        /// </summary>
        private void UpdateStatus()
        {
            UpdateIsClose();
            UpdateDoor();
            UpdateHasFloor();
            UpdateIsSmall();

            RefreshObjectOnMapRoomType();

            if (m_oRoomStatusChangeCallback != null)
                m_oRoomStatusChangeCallback();
        }

        /// <summary>
        /// Unlinks the room from its doors, floor cells, the manager and its characters, then fires
        /// the destroyed callback. Floors left in the list are unsubscribed here, which is why
        /// callers copy m_oRoomFloors before calling Destroy.
        /// </summary>
        public void Destroy()
        {
            ClearDoor();
            ClearFloor();

            if(RoomManager.m_sRoomManager != null)
                RoomManager.m_sRoomManager.m_oRoomList.Remove(this);

            foreach (Character oCharacter in m_oCharacterInRoom)
            {
                oCharacter.m_oCallDisable -= CharacterDisable;
            }
            m_oCharacterInRoom.Clear();
            m_oObjectBuildListInRoom.Clear();

            if (m_oRoomdestroyed != null)
                m_oRoomdestroyed();
        }

        /// <summary>
        /// Breaks both sides of the door–room link, so a door no longer lists this room.
        /// </summary>
        void ClearDoor()
        {
            foreach (ObjectOnMapDoor oDoor in m_oRoomDoors)
            {
                oDoor.m_oRoomList.Remove(this);
            }
            m_oRoomDoors.Clear();
        }

        /// <summary>
        /// Removes this room's subscriptions from every floor cell and clears each floor's room
        /// link. With no grid, the list is only cleared.
        /// </summary>
        void ClearFloor()
        {
            if (GridMap.m_sGridMap != null)
            {
                foreach (ObjectOnMapFloor oFloor in m_oRoomFloors)
                {
                    if (oFloor != null)
                    {
                        oFloor.m_oRoom = null;

                        GridMap.m_sGridMap.m_oCaracterGridCallbackEnter[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= CharacterEnteringRoomCallback;
                        GridMap.m_sGridMap.m_oCaracterGridCallbackLeave[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= CharacterLeavingRoomCallback;

                        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackBuildOnMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= AddObjectOnMapBuildRoomCallback;
                        GridMap.m_sGridMap.m_oObjectOnMapGridCallbackRemoveFromMap[oFloor.m_oGridPosition.x, oFloor.m_oGridPosition.y] -= RemoveObjectOnMapGridRoomCallback;
                    }
                }
            }

            m_oRoomFloors.Clear();
        }

        /// <summary>
        /// Starts out closed and opens at the first floor that has an orthogonal neighbour outside
        /// the room. Example: a floor on the map edge opens the room, because IsOutsideRoom treats
        /// off-grid cells as outside. A room with no floors stays closed.
        /// </summary>
        public void UpdateIsClose()
        {
            m_bIsClosed = true;

            foreach (ObjectOnMapFloor oFloor in m_oRoomFloors)
            {
                IntVector2 oPosition = oFloor.m_oGridPosition;

                if (IsOutsideRoom(oPosition.x - 1, oPosition.y))
                {
                    m_bIsClosed = false;
                    break;
                }
                else if (IsOutsideRoom(oPosition.x + 1, oPosition.y))
                {
                    m_bIsClosed = false;
                    break;
                }
                else if (IsOutsideRoom(oPosition.x, oPosition.y + 1))
                {
                    m_bIsClosed = false;
                    break;
                }
                else if (IsOutsideRoom(oPosition.x, oPosition.y - 1))
                {
                    m_bIsClosed = false;
                    break;
                }
            }

            UpdateFogOfWar();
        }

        /// <summary>
        /// Applies the closed state to every floor and to every listed door.
        /// </summary>
        private void UpdateFogOfWar()
        {

            foreach (ObjectOnMapFloor oFloor in m_oRoomFloors)
            {
                oFloor.SetFogOfWar(m_bIsClosed);
            }

            foreach (ObjectOnMapDoor oDoor in m_oRoomDoors)
            {
                oDoor.SetFogOfWar(m_bIsClosed);
            }
        }

        /// <summary>
        /// A cell counts as outside when it is off the grid, or when it holds no floor, wall, door
        /// or rock. A rock value of 0 means no rock here.
        /// </summary>
        public bool IsOutsideRoom(int iX, int iY)
        {
            if (GridMap.m_sGridMap.IsValidGridCoordinate(iX, iY))
                return GridMap.m_sGridMap != null &&
                    GridMap.m_sGridMap.m_oFloorTypeGrid[iX, iY] == FloorType.NO_FLOOR &&
                    GridMap.m_sGridMap.m_oWallTypeGrid[iX, iY] == WallType.NO_WALL &&
                    GridMap.m_sGridMap.m_oDoorTypeGrid[iX, iY] == DoorType.NO_DOOR &&
                    GridMap.m_sGridMap.m_iRockType[iX, iY] == 0;
            return true;
        }

        /// <summary>
        /// Compares the floor count with the area of the bounding box. Example: a 3x4 box with 11
        /// floors gives 11 against 12, so the result is false.
        /// </summary>
        public void UpdateHasFloor()
        {
            int iWidth = m_iMaxX - m_iMinX + 1;
            int iHeight = m_iMaxY - m_iMinY + 1;

            m_bHasFloor = ((iWidth * iHeight) == m_oRoomFloors.Count);
        }

        /// <summary>
        /// Example: a 3x3 room with 9 floors is not small. A 2x5 room is small because 2 is under
        /// 3, and an L shape of 8 floors is small because 8 is under 9.
        /// </summary>
        public static bool IsSmall(int iNbFloor, int iWidth, int iHeight)
        {
            return iNbFloor < I_SMALL_ROOM_NB_FLOOR ||
                iWidth < I_SMALL_ROOM_MIN_WIDE ||
                iHeight < I_SMALL_ROOM_MIN_WIDE;
        }

        public void UpdateIsSmall()
        {
            m_bISmall = IsSmall(m_oRoomFloors.Count, m_iMaxX - m_iMinX + 1, m_iMaxY - m_iMinY + 1);
        }

        /// <summary>
        /// Rebuilds the door list from scratch by checking the four orthogonal neighbours of every
        /// floor.
        /// </summary>
        public void UpdateDoor()
        {
            ClearDoor();

            foreach (ObjectOnMapFloor oFloor in m_oRoomFloors)
            {
                IntVector2 oPosition = oFloor.m_oGridPosition;
                AddDoorIfOnCell(oPosition.x - 1, oPosition.y);
                AddDoorIfOnCell(oPosition.x + 1, oPosition.y);
                AddDoorIfOnCell(oPosition.x, oPosition.y + 1);
                AddDoorIfOnCell(oPosition.x, oPosition.y - 1);
            }

        }
        /// <summary>
        /// Links only the first door object on the cell, on both sides: the door's room list and
        /// this room's door list.
        /// </summary>
        private void AddDoorIfOnCell(int iX, int iY)
        {
            if (GridMap.m_sGridMap.IsValidGridCoordinate(iX, iY) &&
                GridMap.m_sGridMap.m_oDoorTypeGrid[iX, iY] != DoorType.NO_DOOR)
            {
                List<ObjectOnMapDoor> oDoors = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapDoor>(new IntVector2(iX, iY));

                oDoors[0].m_oRoomList.Add(this);
                m_oRoomDoors.Add(oDoors[0]);
            }
        }

        /// <summary>
        /// Absorbs another room. Its floors are copied first because Destroy clears them. Destroy
        /// also unsubscribes them and removes the other room from the manager. The floors are then
        /// added through AddFloorToList, so the full status refresh runs once at the end rather
        /// than once per floor.
        /// </summary>
        public void MergeWithOtherRoom(Room oRoom)
        {
            Error.Assert(oRoom != this);
            List<ObjectOnMapFloor> oRoomFloors = new List<ObjectOnMapFloor>(oRoom.m_oRoomFloors);
            oRoom.Destroy();
            foreach (ObjectOnMapFloor oFloor in oRoomFloors)
            {
                AddFloorToList(oFloor);
                QualityOnAddFloor(oFloor);
                AddWallAroundFloor(oFloor);
            }

            UpdateStatus();

            // The other room's type is read after Destroy, which leaves m_oRoomType untouched. It
            // is adopted only when this room has none. Example: untyped plus KITCHEN gives
            // KITCHEN, while BEDROOM plus KITCHEN stays BEDROOM.
            if (m_oRoomType != oRoom.m_oRoomType)
            {
                if (m_oRoomType == RoomType.ROOM_NOTYPE)
                {
                    SetRoomType(oRoom.m_oRoomType);
                }
            }
            RoomManager.m_bRoomNeedUpdate = true;
        }

        /// <summary>
        /// Sets the type, then tells objects that react to room type and the status listeners.
        /// </summary>
        public void SetRoomType(RoomType eRoomType)
        {
            m_oRoomType = eRoomType;
            RefreshObjectOnMapRoomType();

            if (m_oRoomStatusChangeCallback != null)
                m_oRoomStatusChangeCallback();
        }

        /// <summary>
        /// Only objects carrying the room-type component are told that the type changed.
        /// </summary>
        private void RefreshObjectOnMapRoomType()
        {
            foreach (ObjectOnMapGrid oGrid in m_oObjectBuildListInRoom)
            {
                ObjectOnMapFuncActiveOnRoomType oActiveOnRoomGrid = oGrid.GetComponent<ObjectOnMapFuncActiveOnRoomType>();

                if (oActiveOnRoomGrid != null)
                {
                    oActiveOnRoomGrid.OnRoomTypeChange();
                }
            }
        }

        /// <summary>
        /// Runs for every cell this room's floors cover. The Contains check makes walking from one
        /// room cell to another leave the enter callback unfired. The enter callback runs before
        /// the character is added to the list.
        /// </summary>
        private void CharacterEnteringRoomCallback(Character oCharacter, int iX, int iy)
        {
            if (!m_oCharacterInRoom.Contains(oCharacter))
            {
                oCharacter.m_oCallDisable += CharacterDisable;

                if (m_oCharacterEnterCallback != null)
                    m_oCharacterEnterCallback(oCharacter);

                m_oCharacterInRoom.Add(oCharacter);
            }
        }

        /// <summary>
        /// Leave events fire per cell. The character counts as leaving only if the room at its
        /// current grid position is not this room, so moves inside the room are ignored.
        /// </summary>
        private void CharacterLeavingRoomCallback(Character oCharacter, int iX, int iy)
        {
            Room oRoom = RoomManager.m_sRoomManager.GetRoom(oCharacter.m_oCharacterMove.m_oGridPos.x, oCharacter.m_oCharacterMove.m_oGridPos.y);

            if (m_oCharacterInRoom.Contains(oCharacter) && (oRoom == null || oRoom != this))
            {
                oCharacter.m_oCallDisable -= CharacterDisable;

                if (m_oCharacterLeaveCallback != null)
                    m_oCharacterLeaveCallback(oCharacter);

                m_oCharacterInRoom.Remove(oCharacter);
            }
        }

        /// <summary>
        /// A disabled character is dropped without firing the leave callback.
        /// </summary>
        private void CharacterDisable(Character oCharacter)
        {
            oCharacter.m_oCallDisable -= CharacterDisable;
            m_oCharacterInRoom.Remove(oCharacter);
        }

        /// <summary>
        /// Returns true once iNbObjet matching objects have been seen. Example: with 2 requested
        /// and three matches, it returns true at the second. A count of 0 or less is met by the
        /// first match, and with no match at all the result is false.
        /// </summary>
        public bool HasNbObjectOfType(ObjectOnMapType oType, int iNbObjet)
        {
            foreach (ObjectOnMapGrid oOnMapObject in m_oObjectBuildListInRoom)
            {
                if (oOnMapObject.GetObjectOnMapType() == oType)
                {
                    iNbObjet--;

                    if (iNbObjet <= 0)
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Lists the built objects on the floor's cell, skipping floors and objects already listed,
        /// and adds their prestige.
        /// </summary>
        private void UpdateObjectInRoom_OnAddFloor(ObjectOnMapFloor oObjectOnMapFloor)
        {
            List<ObjectOnMapBuild> oOnMapObject = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapBuild>(oObjectOnMapFloor.m_oGridPosition);

            foreach (ObjectOnMapBuild oOnMapObjectOnMapBuild in oOnMapObject)
            {
                if (!(oOnMapObjectOnMapBuild is ObjectOnMapFloor) && !m_oObjectBuildListInRoom.Contains(oOnMapObjectOnMapBuild))
                {
                    m_oObjectBuildListInRoom.Add(oOnMapObjectOnMapBuild);
                    UpdateQualityOnAddObject(oOnMapObjectOnMapBuild);
                }
            }
        }

        /// <summary>
        /// Drops the objects on the removed cell along with their prestige. It then re-adds objects
        /// from the eight surrounding cells that still belong to this room, so a multi-cell object
        /// still touching the room comes back with its prestige.
        /// </summary>
        private void UpdateObjectInRoom_OnRemoveFloor(ObjectOnMapFloor oObjectOnMapFloor)
        {
            if (GridMap.m_sGridMap != null && RoomManager.m_sRoomManager != null)
            {
                List<ObjectOnMapBuild> oOnMapObject = GridMap.m_sGridMap.GetObjectOnMapGridList<ObjectOnMapBuild>(oObjectOnMapFloor.m_oGridPosition);

                foreach (ObjectOnMapBuild oOnMapObjectOnMapBuild in oOnMapObject)
                {
                    if (m_oObjectBuildListInRoom.Contains(oOnMapObjectOnMapBuild))
                    {
                        m_oObjectBuildListInRoom.Remove(oOnMapObjectOnMapBuild);
                        UpdateQualityOnRemoveObject(oOnMapObjectOnMapBuild);
                    }
                }

                IntVector2 oPosition = oObjectOnMapFloor.m_oGridPosition;

                for (int iXDelta = -1; iXDelta < 2; iXDelta++)
                {
                    for (int iYDelta = -1; iYDelta < 2; iYDelta++)
                    {
                        if (iXDelta != 0 || iYDelta != 0)
                        {
                            if (RoomManager.m_sRoomManager.GetRoom(oPosition.x + iXDelta, oPosition.y + iYDelta) == this)
                            {
                                UpdateObjectInRoom_OnAddFloor(GridMap.m_sGridMap.GetObjectOnMapGrid< ObjectOnMapFloor>(new IntVector2(oPosition.x + iXDelta, oPosition.y + iYDelta)));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Grid callback for an object built on one of this room's cells. It lists the object, then
        /// lets it set the room type if the room has none.
        /// </summary>
        private void AddObjectOnMapBuildRoomCallback(ObjectOnMapBuild oObjectOnMapBuild, int iX, int iy)
        {
            if (!(oObjectOnMapBuild is ObjectOnMapFloor) && !m_oObjectBuildListInRoom.Contains(oObjectOnMapBuild))
            {
                m_oObjectBuildListInRoom.Add(oObjectOnMapBuild);
                UpdateQualityOnAddObject(oObjectOnMapBuild);
            }

            UpdateRoomTypeOnAddGridObject();
        }

        /// <summary>
        /// The object leaves the list before the type check below. Otherwise the removed object
        /// would itself count as a remaining source of the current type.
        /// </summary>
        private void RemoveObjectOnMapGridRoomCallback(ObjectOnMapGrid oObjectOnMapGrid, int iX, int iy)
        {
            if (!(oObjectOnMapGrid is ObjectOnMapFloor) && oObjectOnMapGrid is ObjectOnMapBuild && m_oObjectBuildListInRoom.Contains(oObjectOnMapGrid as ObjectOnMapBuild))
            {
                m_oObjectBuildListInRoom.Remove(oObjectOnMapGrid as ObjectOnMapBuild);
                UpdateQualityOnRemoveObject(oObjectOnMapGrid);
            }

            UpdateRoomTypeOnRemoveGridObject(oObjectOnMapGrid);
        }

        /// <summary>
        /// The Contains guard keeps a wall bordering several floors of this room from adding its
        /// prestige more than once.
        /// </summary>
        public void AddWall(ObjectOnMapWall oWall)
        {
            if (!m_oWalls.Contains(oWall))
            {
                m_oWalls.Add(oWall);
                QualityOnAddWall(oWall);
            }
        }

        /// <summary>
        /// Subtracts the wall's prestige only if the wall was counted.
        /// </summary>
        public void RemoveWall(ObjectOnMapWall oWall)
        {
            if (m_oWalls.Contains(oWall))
            {
                m_oWalls.Remove(oWall);
                QualityOnRemoveWall(oWall);
            }
        }

        /// <summary>
        /// Adds the walls found on the four orthogonal neighbours of the floor. Off-grid neighbours
        /// are skipped, and AddWall ignores walls already counted.
        /// </summary>
        public void AddWallAroundFloor(ObjectOnMapFloor oFloor)
        {
            IntVector2 oFloorVector = oFloor.m_oGridPosition;
            IntVector2 oLeftVector = new IntVector2(oFloorVector.x - 1, oFloorVector.y);
            IntVector2 oRightVector = new IntVector2(oFloorVector.x + 1, oFloorVector.y);
            IntVector2 oUpVector = new IntVector2(oFloorVector.x, oFloorVector.y + 1);
            IntVector2 oDownVector = new IntVector2(oFloorVector.x, oFloorVector.y-  1);

            if (GridMap.m_sGridMap.IsValidGridCoordinate(oLeftVector.x, oLeftVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oLeftVector.x, oLeftVector.y] > WallType.NO_WALL)
            {
                AddWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oLeftVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oRightVector.x, oRightVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oRightVector.x, oRightVector.y] > WallType.NO_WALL)
            {
                AddWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oRightVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oUpVector.x, oUpVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oUpVector.x, oUpVector.y] > WallType.NO_WALL)
            {
                AddWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oUpVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oDownVector.x, oDownVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oDownVector.x, oDownVector.y] > WallType.NO_WALL)
            {
                AddWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oDownVector));
            }
        }

        /// <summary>
        /// Drops the walls on the floor's four orthogonal neighbours. Then, for each of those four
        /// cells that holds a floor of this room, the walls around it are added again. AddWall's
        /// Contains check keeps walls that are already counted from being counted twice.
        /// </summary>
        public void RemoveWallAroundFloor(ObjectOnMapFloor oFloor)
        {
            IntVector2 oFloorVector = oFloor.m_oGridPosition;
            IntVector2 oLeftVector = new IntVector2(oFloorVector.x-1, oFloorVector.y);
            IntVector2 oRightVector = new IntVector2(oFloorVector.x + 1, oFloorVector.y);
            IntVector2 oUpVector = new IntVector2(oFloorVector.x, oFloorVector.y+1);
            IntVector2 oDownVector = new IntVector2(oFloorVector.x, oFloorVector.y-  1);

            if(GridMap.m_sGridMap.IsValidGridCoordinate(oLeftVector.x, oLeftVector.y) && 
                GridMap.m_sGridMap.m_oWallTypeGrid[oLeftVector.x, oLeftVector.y] > WallType.NO_WALL)
            {
                RemoveWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oLeftVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oRightVector.x, oRightVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oRightVector.x, oRightVector.y] > WallType.NO_WALL)
            {
                RemoveWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oRightVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oUpVector.x, oUpVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oUpVector.x, oUpVector.y] > WallType.NO_WALL)
            {
                RemoveWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oUpVector));
            }
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oDownVector.x, oDownVector.y) &&
                GridMap.m_sGridMap.m_oWallTypeGrid[oDownVector.x, oDownVector.y] > WallType.NO_WALL)
            {
                RemoveWall(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapWall>(oDownVector));
            }

            ReAddWall(oLeftVector);
            ReAddWall(oRightVector);
            ReAddWall(oUpVector);
            ReAddWall(oDownVector);
        }

        private void ReAddWall(IntVector2 oPos)
        {
            // Cells outside the grid are skipped, so a floor on the map edge is handled here.
            if (GridMap.m_sGridMap.IsValidGridCoordinate(oPos.x, oPos.y) &&
                GridMap.m_sGridMap.m_oFloorTypeGrid[oPos.x, oPos.y] > FloorType.NO_FLOOR)
            {
                // Re-adds walls only for floors that still belong to this room. The removed
                // floor's room link was already cleared, so it is skipped.
                ObjectOnMapFloor oFloorTmp = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oPos);

                if (oFloorTmp.m_oRoom == this)
                {
                    AddWallAroundFloor(oFloorTmp);
                }
            }
        }

        /// <summary>
        /// Only ObjectOnMapBuild instances carry prestige here. Each change is pushed to every
        /// floor, and the labels are marked dirty.
        /// </summary>
        private void UpdateQualityOnAddObject(ObjectOnMapGrid oObjectOnMapGrid)
        {
            if (oObjectOnMapGrid is ObjectOnMapBuild)
            {
                m_fRoomObjectOnMapPrestige += (oObjectOnMapGrid as ObjectOnMapBuild).GetPrestige();
                UpdateFloorPrestige();
                RoomManager.m_bRoomNeedUpdate = true;
            }
        }

        private void UpdateQualityOnRemoveObject(ObjectOnMapGrid oObjectOnMapGrid)
        {
            if (oObjectOnMapGrid is ObjectOnMapBuild)
            {
                // Subtracts the same GetPrestige value that was added when the object was listed.
                m_fRoomObjectOnMapPrestige -= (oObjectOnMapGrid as ObjectOnMapBuild).GetPrestige();
                UpdateFloorPrestige();
                RoomManager.m_bRoomNeedUpdate = true;
            }
        }

        /// <summary>
        /// Floor, wall and object prestige each keep a separate running sum. Each change pushes the
        /// new total to every floor and marks the labels dirty.
        /// </summary>
        private void QualityOnAddFloor(ObjectOnMapFloor oFloorAdded)
        {
            m_fRoomFloorPrestige += oFloorAdded.GetPrestige();
            UpdateFloorPrestige();
            RoomManager.m_bRoomNeedUpdate = true;
        }
        private void QualityOnRemoveFloor(ObjectOnMapFloor oFloorAdded)
        {
            m_fRoomFloorPrestige -= oFloorAdded.GetPrestige();
            UpdateFloorPrestige();
            RoomManager.m_bRoomNeedUpdate = true;
        }
        private void QualityOnAddWall(ObjectOnMapWall oWallAdded)
        {
            m_fRoomWallPrestige += oWallAdded.GetPrestige();
            UpdateFloorPrestige();
            RoomManager.m_bRoomNeedUpdate = true;
        }
        private void QualityOnRemoveWall(ObjectOnMapWall oWallAdded)
        {
            m_fRoomWallPrestige -= oWallAdded.GetPrestige();
            UpdateFloorPrestige();
            RoomManager.m_bRoomNeedUpdate = true;
        }
        /// <summary>
        /// Gives every floor the whole room's prestige, not a per-floor share.
        /// </summary>
        private void UpdateFloorPrestige()
        {
            float fPrestige = GetPrestige();

            foreach(ObjectOnMapFloor oFloor in m_oRoomFloors)
            {
                oFloor.SetPrestige(fPrestige);
            }
        }

        /// <summary>
        /// Sums the three totals and halves the result for an open room. Example: floors 10, walls
        /// 4 and objects 6 make 20, so a closed room returns 20 and an open one returns 10.
        /// </summary>
        public float GetPrestige()
        {
            float fTotalPrestige = m_fRoomFloorPrestige + m_fRoomWallPrestige + m_fRoomObjectOnMapPrestige;

            if (m_bIsClosed)
                return fTotalPrestige;

            return fTotalPrestige / 2.0f;
        }

        /// <summary>
        /// Only an untyped room takes a type from its objects, so an object added later never
        /// overrides an existing type.
        /// </summary>
        public void UpdateRoomTypeOnAddGridObject()
        {
            if (m_oRoomType == RoomType.ROOM_NOTYPE)
            {
                SetNewRoomTypeFromObject();
            }

            if (RoomManager.m_oRoomChangeCallback != null)
                RoomManager.m_oRoomChangeCallback();
        }

        /// <summary>
        /// If the removed object gave the room its current type and no remaining object gives the
        /// same type, the room is reset and picks a new type from what is left. Example: a kitchen
        /// with two stoves keeps its type when one stove goes, and loses it when both are gone.
        /// </summary>
        private void UpdateRoomTypeOnRemoveGridObject(ObjectOnMapGrid oObjectOnMapGridRemoved)
        {
            ObjectOnMapFuncActiveOnRoomType oActiveOnRoomGridRemove = oObjectOnMapGridRemoved.GetComponent<ObjectOnMapFuncActiveOnRoomType>();

            if (oActiveOnRoomGridRemove != null && oActiveOnRoomGridRemove.m_oRoomType == m_oRoomType)
            {
                foreach (ObjectOnMapBuild oGrid in m_oObjectBuildListInRoom)
                {
                    ObjectOnMapFuncActiveOnRoomType oActiveOnRoomGrid = oGrid.GetComponent<ObjectOnMapFuncActiveOnRoomType>();

                    if (oActiveOnRoomGrid != null && oActiveOnRoomGrid.m_oRoomType == m_oRoomType)
                    {
                        // This return leaves the whole method, so the manager callback at the end
                        // does not fire in this case.
                        return;
                    }
                }

                SetRoomType(RoomType.ROOM_NOTYPE);
                SetNewRoomTypeFromObject();
            }

            if (RoomManager.m_oRoomChangeCallback != null)
                RoomManager.m_oRoomChangeCallback();
        }

        /// <summary>
        /// Takes the type of the first listed object that has one, in list order. The room stays
        /// unchanged if no object has a type.
        /// </summary>
        public void SetNewRoomTypeFromObject()
        {
            foreach (ObjectOnMapGrid oGrid in m_oObjectBuildListInRoom)
            {
                ObjectOnMapFuncActiveOnRoomType oActiveOnRoomGrid = oGrid.GetComponent<ObjectOnMapFuncActiveOnRoomType>();

                if (oActiveOnRoomGrid != null && oActiveOnRoomGrid.m_oRoomType != RoomType.ROOM_NOTYPE)
                {
                    SetRoomType(oActiveOnRoomGrid.m_oRoomType);
                    break;
                }
            }
        }

        /// <summary>
        /// Collapses the bounds onto a single cell. This must come before any UpdateBoundWithFloor
        /// calls for a fresh box.
        /// </summary>
        private void ResetBoundingOnFisrtFloor(ObjectOnMapFloor oFirstFloor)
        {
            m_iMinX = oFirstFloor.m_oGridPosition.x;
            m_iMaxX = oFirstFloor.m_oGridPosition.x;
            m_iMinY = oFirstFloor.m_oGridPosition.y;
            m_iMaxY = oFirstFloor.m_oGridPosition.y;
        }

        /// <summary>
        /// Widens the inclusive bounds so they cover the floor. The bounds never shrink here.
        /// </summary>
        private void UpdateBoundWithFloor(ObjectOnMapFloor oFloor)
        {
            if (oFloor.m_oGridPosition.x < m_iMinX)
            {
                m_iMinX = oFloor.m_oGridPosition.x;
            }
            if (oFloor.m_oGridPosition.x > m_iMaxX)
            {
                m_iMaxX = oFloor.m_oGridPosition.x;
            }
            if (oFloor.m_oGridPosition.y < m_iMinY)
            {
                m_iMinY = oFloor.m_oGridPosition.y;
            }
            if (oFloor.m_oGridPosition.y > m_iMaxY)
            {
                m_iMaxY = oFloor.m_oGridPosition.y;
            }
        }
        /// <summary>
        /// The box centre in world units. Example: minX 2 and maxX 5 give 2 + 4 / 2 = 4.0, which is
        /// then multiplied by the cell width.
        /// </summary>
        public Vector3 GetCenter()
        {
            return new Vector3(
                (m_iMinX + (m_iMaxX - m_iMinX + 1) / 2.0f) * GridMap.m_sGridMap.m_fCellWidth
                , (m_iMinY + (m_iMaxY - m_iMinY + 1) / 2.0f) * GridMap.m_sGridMap.m_fCellHeight
                );
        }

        /// <summary>
        /// A coarse test against the bounding box grown by one cell on each side. Diagonal cells
        /// and cells in gaps of a non-rectangular room also pass.
        /// </summary>
        public bool IsNear(IntVector2 oGridposition)
        {
            return oGridposition.x <= m_iMaxX + 1 && oGridposition.x >= m_iMinX - 1 &&
                oGridposition.y <= m_iMaxY + 1 && oGridposition.y >= m_iMinY - 1;
        }

        /// <summary>
        /// Only the room type is saved per room. The floors are saved by the manager as the first
        /// floor's position.
        /// </summary>
        public void AddData(Newtonsoft.Json.Linq.JObject oData)
        {
            oData["RoomType"] = Newtonsoft.Json.Linq.JToken.FromObject(m_oRoomType);
        }

        public void GetData(Newtonsoft.Json.Linq.JObject oData)
        {
            // SetRoomType is called after the read so that objects reacting to room type and the
            // status listeners see the loaded type.
            oData.GetDataVerif("RoomType", ref m_oRoomType);
            SetRoomType(m_oRoomType);
        }
    }

    /// <summary>
    /// Returns the localized name for known room types. Any other value, ROOM_NOTYPE included,
    /// falls back to the enum's name.
    /// </summary>
    public static string GetRoomTypeName(RoomType eRoomType)
    {
        switch (eRoomType)
        {
            case RoomType.ROOM_VICTIM:
                return ScriptLocalization.GUI_ROOM_TYPE_VICTIM;
            case RoomType.ROOM_KITCHEN:
                return ScriptLocalization.GUI_ROOM_TYPE_KITCHEN;
            case RoomType.ROOM_BEDROOM:
                return ScriptLocalization.GUI_ROOM_TYPE_BEDROOM;

            case RoomType.ROOM_INCANTATION:
                return ScriptLocalization.ROOM_TYPE_INCANTATION;
            case RoomType.ROOM_COMMUNICATION:
                return ScriptLocalization.ROOM_TYPE_COMMUNICATION;
            case RoomType.ROOM_CORRIDOR:
                return ScriptLocalization.ROOM_TYPE_CORRIDOR;
            case RoomType.ROOM_LABORATORY:
                return ScriptLocalization.ROOM_TYPE_LABORATORY;
            case RoomType.ROOM_FACTORY:
                return ScriptLocalization.ROOM_TYPE_FACTORY;
            case RoomType.ROOM_TRAINING:
                return ScriptLocalization.ROOM_TYPE_TRAINING;
        }

        return eRoomType.ToString();
    }


    /// <summary>
    /// Writes one entry per room: the grid position of its first floor plus the room's own data.
    /// This needs every room to have at least one floor.
    /// </summary>
    public void AddData(Newtonsoft.Json.Linq.JObject oData)
    {
        Newtonsoft.Json.Linq.JArray oListRoom = new Newtonsoft.Json.Linq.JArray();

        oData.Add("RoomList", oListRoom);

        foreach (RoomManager.Room tmpRoom in m_oRoomList)
        {
            Newtonsoft.Json.Linq.JObject oRoomData = new Newtonsoft.Json.Linq.JObject();
            oRoomData["Room_FirstFloor_PosX"] = tmpRoom.m_oRoomFloors[0].m_oGridPosition.x;
            oRoomData["Room_FirstFloor_PosY"] = tmpRoom.m_oRoomFloors[0].m_oGridPosition.y;

            tmpRoom.AddData(oRoomData);

            oListRoom.Add(oRoomData);
        }
    }

    /// <summary>
    /// For each saved entry, finds the room now covering the saved cell and applies the saved data
    /// to it. If two entries land in the same room, the later one's type wins. A missing room is
    /// logged as an error, except when the cell holds FLOOR_STICKS.
    /// </summary>
    public void GetData(Newtonsoft.Json.Linq.JObject oData)
    {
        Newtonsoft.Json.Linq.JToken oRoomList;
        if (oData.TryGetValue("RoomList", out oRoomList))
        {
            Newtonsoft.Json.Linq.JArray oListRoom = oData["RoomList"] as Newtonsoft.Json.Linq.JArray;
            for (int iRoom = 0; iRoom < oListRoom.Count; iRoom++)
            {
                Newtonsoft.Json.Linq.JObject oRoomData = oListRoom[iRoom] as Newtonsoft.Json.Linq.JObject;

                int iX = oRoomData["Room_FirstFloor_PosX"].ToObject<int>();
                int iY = oRoomData["Room_FirstFloor_PosY"].ToObject<int>();

                RoomManager.Room oRoom = GetRoom(iX, iY);
                if (oRoom != null)
                {
                    oRoom.GetData(oRoomData);
                }
                else if (GridMap.m_sGridMap.m_oFloorTypeGrid[iX, iY] != FloorType.FLOOR_STICKS)
                {
                    Debug.LogError("room with no floor");
                }
            }
        }
    }
}
