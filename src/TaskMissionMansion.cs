/*
 * Base for mansion missions, holding the door and floor targets they share and the helpers that
 * choose and move to them. Each helper issues GoTo with GetCurrentState as its id, so the derived
 * state machine recognizes the arrival. The stored targets are read by that state machine, copied
 * to another mission, and saved as unique IDs that are resolved back into references after
 * loading.
 */
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public abstract class TaskMissionMansion : TaskMission
{
    /// <summary>
    /// Door the character last went through; door ranking puts it last so other doors are tried
    /// before going back.
    /// </summary>
    protected ObjectOnMapDoor m_oPreviousDoor;
    /// <summary>
    /// Floor cell chosen as the current destination; null when none is pending.
    /// </summary>
    public ObjectOnMapFloor m_oRandomFloorGoTo;
    protected Vector3 m_vRandomNextPosition;

    public abstract int GetCurrentState();


    /// <summary>
    /// Cell outside next to a door, stored so movement to it can be restarted after loading.
    /// </summary>
    protected IntVector2 m_oBehindDoorGoTo = new IntVector2();

    public TaskMissionMansion(Character oCharacter)
        : base(oCharacter)
    {

    }

    public override void StartTask()
    {
        base.StartTask();
    }

    /// <summary>
    /// Takes the first room on the door's list that differs from oCurrentRoom, skipping rooms not
    /// closed when bClosedroomOnly is set; with a null current room any room qualifies. It then
    /// targets either the floor nearest the door by city-block distance or a random floor, moves
    /// there, records the door and returns true, or returns false when no room qualifies.
    /// </summary>
    protected bool GotToRoomBehindDoor(RoomManager.Room oCurrentRoom, ObjectOnMapDoor oDoor, bool bClosedroomOnly, bool bFloorClosestToDoor)
    {
        RoomManager.Room oRoom = null;
        foreach (RoomManager.Room oRoomItem in oDoor.m_oRoomList)
        {
            if (oRoomItem != oCurrentRoom)
            {
                if (!oRoomItem.m_bIsClosed && bClosedroomOnly)
                {
                    // if we are only search in closed room
                    // do not close door should not behind a room with content
                    continue;
                }

                oRoom = oRoomItem;
                break;
            }
        }

        if (oRoom != null)
        {
            if (bFloorClosestToDoor)
            {
                int iMinDist = int.MaxValue;
                foreach (ObjectOnMapFloor oFloor in oRoom.m_oRoomFloors)
                {
                    int iCityBlockDistance = oDoor.m_oGridPosition.CityBlockDistance(oFloor.m_oGridPosition);

                    // Strict comparison keeps the first floor on ties. Example: for a door at
                    // (5,5), floors at (5,6) and (7,5) have distances 1 and 2, so (5,6) is chosen.
                    if (iCityBlockDistance < iMinDist)
                    {
                        m_oRandomFloorGoTo = oFloor;
                        iMinDist = iCityBlockDistance;
                    }
                }
            }
            else
            {
                // Random.Range with int bounds excludes the maximum, so the index stays within the
                // list.
                m_oRandomFloorGoTo = oRoom.m_oRoomFloors[Random.Range(0, oRoom.m_oRoomFloors.Count)];
            }
            GoTo(GridMap.m_sGridMap.GetCenterCell(m_oRandomFloorGoTo.m_oGridPosition), GetCurrentState());
            m_oPreviousDoor = oDoor;
            return true;
        }
        return false;
    }

    /// <summary>
    /// Checks only the four diagonal neighbours of the door, (-1,-1), (-1,1), (1,-1) and (1,1), and
    /// goes to the first one with no room and no wall.
    /// </summary>
    protected bool GotToExteriorBehindDoor(RoomManager.Room oCurrentRoom, ObjectOnMapDoor oDoor)
    {
        for (int i = -1; i < 2; ++i)
        {
            for (int j = -1; j < 2; ++j)
            {
                if (i != 0 && j != 0)
                {
                    IntVector2 oFindPos = new IntVector2(oDoor.m_oGridPosition.x + i, oDoor.m_oGridPosition.y + j);
                    if (RoomManager.m_sRoomManager.GetRoom(oFindPos.x, oFindPos.y) == null
                        && GridMap.m_sGridMap.m_oWallTypeGrid[oFindPos.x, oFindPos.y] <= WallType.NO_WALL)
                    {
                        m_oBehindDoorGoTo = oFindPos;

                        GoTo(GridMap.m_sGridMap.GetCenterCell(m_oBehindDoorGoTo), GetCurrentState());
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Starts at a random index and wraps, so each door is tried once in a rotated order; with
    /// three doors and offset 2 the indices are 2, 0, 1. An empty list yields null, as neither loop
    /// runs.
    /// </summary>
    protected ObjectOnMapDoor TryDoors(RoomManager.Room oRoom, List<ObjectOnMapDoor> oDoorlist, bool bExterior)
    {
        int iRandomOffset = Random.Range(0, oDoorlist.Count);
        for (int i = 0; i < oDoorlist.Count; ++i)
        {
            int iIndex = (iRandomOffset + i) % oDoorlist.Count;
            if (GotToRoomBehindDoor(oRoom, oDoorlist[iIndex], false, false))
            {
                return oDoorlist[iIndex];
            }
        }

        // Exterior cells are tried only after every door failed to lead into a room.
        if (bExterior)
        {
            for (int i = 0; i < oDoorlist.Count; ++i)
            {
                int iIndex = (iRandomOffset + i) % oDoorlist.Count;
                if (GotToExteriorBehindDoor(oRoom, oDoorlist[iIndex]))
                {
                    return oDoorlist[iIndex];
                }
            }
        }
        return null;
    }

    protected void AttackDoor(ObjectOnMapDoor oObjectOnMapDoor)
    {
        m_oCharacter.m_oCharaterAI.SetAttackTarget(oObjectOnMapDoor);
    }

    /// <summary>
    /// Needs a front door and at least one road entry; the result takes X from the door's centre
    /// and Y from the first road entry, with Z at 0.
    /// </summary>
    protected Vector3 GetRoadPosInFrontOfFrontDoor()
    {
        float fY = GridMap.m_sGridMap.m_oRoadEnterPosition[0].y; // select one road enter position, they sould be sort by X
        return new Vector3(ObjectOnMapDoor.m_oFrontDoor.GetCenterWorldPos().x, fY, 0);
    }

    /// <summary>
    /// Picks a random floor of the room under the character, or of the previous target's room when
    /// the current floor has no room; a walkable pick gives its cell centre and true, otherwise
    /// vRandomPosition becomes vOriginPosition and false is returned.
    /// </summary>
    public static bool GetNextPositionInRoom(ref Vector3 vRandomPosition, ObjectOnMapFloor oPreviousRandomFloor, CharacterMove oCharacterMove, Vector3 vOriginPosition)
    {
        if (GridMap.m_sGridMap.m_oFloorTypeGrid[oCharacterMove.m_oGridPos.x, oCharacterMove.m_oGridPos.y] > FloorType.NO_FLOOR)
        {
            ObjectOnMapFloor oFloor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(oCharacterMove.m_oGridPos);
            RoomManager.Room oRoom = oFloor.m_oRoom;
            ObjectOnMapFloor oRandomFloor = null;

            if (oRoom != null)
            {
                oRandomFloor = oRoom.m_oRoomFloors[Random.Range(0, oRoom.m_oRoomFloors.Count)];
            }
            else if (oPreviousRandomFloor != null && oPreviousRandomFloor.m_oRoom != null)
            {
                oRandomFloor = oPreviousRandomFloor.m_oRoom.m_oRoomFloors[Random.Range(0, oPreviousRandomFloor.m_oRoom.m_oRoomFloors.Count)];
            }

            if (oRandomFloor != null && GridMap.m_sGridMap.IsFreePositionToWalkToOrWalkableFurniture(oRandomFloor.m_oGridPosition.x, oRandomFloor.m_oGridPosition.y, true))
            {
                vRandomPosition = GridMap.m_sGridMap.GetCenterCell(oRandomFloor.m_oGridPosition);
                return true;
            }
        }
        vRandomPosition = vOriginPosition;
        return false;
    }

    public override void CopyMissionState(TaskMission oTaskMissionDestination)
    {
        base.CopyMissionState(oTaskMissionDestination);
        TaskMissionMansion oTaskMissionMansion = oTaskMissionDestination as TaskMissionMansion;

        oTaskMissionMansion.m_oPreviousDoor = m_oPreviousDoor;
        oTaskMissionMansion.m_oRandomFloorGoTo = m_oRandomFloorGoTo;
        oTaskMissionMansion.m_vRandomNextPosition = m_vRandomNextPosition;
        oTaskMissionMansion.m_oBehindDoorGoTo = m_oBehindDoorGoTo;
    }

    /// <summary>
    /// Object references are saved as unique IDs, with the marker "_null_" when there is none.
    /// </summary>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_vRandomNextPosition"] = JToken.FromObject(m_vRandomNextPosition);
        oData["m_oBehindDoorGoTo"] = JToken.FromObject(m_oBehindDoorGoTo);

        if (m_oPreviousDoor != null)
        {
            oData["m_oPreviousDoor"] = m_oPreviousDoor.m_sUniqueID;
        }
        else
        {
            oData["m_oPreviousDoor"] = "_null_";
        }

        if (m_oRandomFloorGoTo != null)
        {
            oData["m_oRandomFloorGoTo"] = m_oRandomFloorGoTo.m_sUniqueID;
        }
        else
        {
            oData["m_oRandomFloorGoTo"] = "_null_";
        }

    }

    /// <summary>
    /// The two references are read only as pending IDs here; ResolveRef turns them into objects, so
    /// it must run after GetData.
    /// </summary>
    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("m_vRandomNextPosition", ref m_vRandomNextPosition);
        oData.GetDataVerif< IntVector2 >("m_oBehindDoorGoTo", ref m_oBehindDoorGoTo);

        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oPreviousDoor");
        ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oRandomFloorGoTo");
    }

    public override void ResolveRef()
    {
        base.ResolveRef();

        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oPreviousDoor", ref m_oPreviousDoor);
        ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject(this, "m_oRandomFloorGoTo", ref m_oRandomFloorGoTo);
    }
}
