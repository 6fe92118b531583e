/*
 * Walks a character through a door into the room on its far side. StartTask takes the door from
 * the action target, registers the arrival callback and enters GO_TO_ROOM, which picks the room
 * and starts the path. Arriving switches to DONE, which stops the task. The state and target
 * position are saved so a load can resume the same walk.
 */
using UnityEngine;
using Newtonsoft;
using Newtonsoft.Json.Linq;

public class TaskOnEventGoToRoom : TaskOnEvent
{
    private enum GoToRoomState
    {
        STOP,
        GO_TO_ROOM,
        DONE
    }

    protected CharacterMove m_oCharacterMove;
    protected ObjectOnMapDoor m_oDoor;
    Vector3 m_oTargetPos;
    GoToRoomState m_eGoToRoomState;

    public TaskOnEventGoToRoom(Character oCharacter) : base(oCharacter)
    {
        m_oCharacterMove = oCharacter.m_oCharacterMove;
    }

    public override void StartTask()
    {
        base.StartTask();

        m_oDoor = GetDoor();

        initPath(m_oCharacterMove, new FollowPathMove.CallbackArrived(CallbackArrived), DefaultCantReach);

        SetState(GoToRoomState.GO_TO_ROOM);
    }

    /// <summary>
    /// Virtual; this version casts the targeted map object to a door and yields null if it is not
    /// one.
    /// </summary>
    public virtual ObjectOnMapDoor GetDoor()
    {
        return m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapDoor;
    }

    /// <summary>
    /// Both the finished and the interrupted states count as stopped.
    /// </summary>
    public override bool IsTaskStoped()
    {
        return m_eGoToRoomState == GoToRoomState.DONE || m_eGoToRoomState == GoToRoomState.STOP;
    }

    /// <summary>
    /// The id is the state passed to GoTo; only GO_TO_ROOM advances.
    /// </summary>
    public void CallbackArrived(int iGoToId)
    {
        GoToRoomState eGotToId = (GoToRoomState)iGoToId;
        if (eGotToId == GoToRoomState.GO_TO_ROOM)
        {
            SetState(GoToRoomState.DONE);
        }
    }

    private void SetState(GoToRoomState eGoToRoomState)
    {
        m_eGoToRoomState = eGoToRoomState;
        switch(m_eGoToRoomState)
        {
        case GoToRoomState.GO_TO_ROOM:
            RoomManager.Room oRoom = null;
            // The room the character stands in comes from the floor object at its grid cell; with
            // no floor there the task stops.
            ObjectOnMapFloor oFloor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapFloor>(m_oCharacterMove.m_oGridPos);
            if (oFloor != null)
            {
                // Takes the first of the door's rooms that differs from the current one: door
                // rooms A and B with the character in A give B. If every room matches, none is
                // chosen and the task stops.
                foreach (RoomManager.Room room in m_oDoor.m_oRoomList)
                {
                    if(room != oFloor.m_oRoom)
                    {
                        oRoom = room;
                        break;
                    }
                }

                if (oRoom == null)
                {
                    StopTask();
                }
                else
                {
                    // The target is the center of the grid cell in front of the door on the chosen
                    // room's side.
                    m_oTargetPos = GridMap.m_sGridMap.GetCenterCell(m_oDoor.GetFrontPosition(oRoom));
                    GoTo(m_oTargetPos, (int)m_eGoToRoomState);
                }
            }
            else
            {
                StopTask();
            }
            break;
        case GoToRoomState.DONE:
                StopTask();
            break;
        }
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_eGoToRoomState"] = JToken.FromObject(m_eGoToRoomState);
        oData["m_oTargetPos"] = JToken.FromObject(m_oTargetPos);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("m_eGoToRoomState", ref m_eGoToRoomState);
        oData.GetDataVerif("m_oTargetPos", ref m_oTargetPos);
    }

    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();
        initPath(m_oCharacterMove, new FollowPathMove.CallbackArrived(CallbackArrived), DefaultCantReach);
        // The saved state is reused as the path id, so arrival only advances if the walk was in
        // GO_TO_ROOM when saved.
        GoTo(m_oTargetPos, (int)m_eGoToRoomState);
    }

    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();
        // Unregisters the path callbacks before marking the task STOP.
        StopPath(m_oCharacterMove, new FollowPathMove.CallbackArrived(CallbackArrived), DefaultCantReach);
        m_eGoToRoomState = GoToRoomState.STOP;
    }
}
