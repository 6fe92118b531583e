/*
 * Drives a character through a mansion as a state machine: it walks to the road in front of the
 * front door, enters, then repeatedly wanders to random floor cells, waits, and takes a door into
 * another room until a configured number of rooms is used up. Every move goes through GoTo with a
 * state's integer as its id, and CallbackArrived switches on that id to choose the next state.
 * SetState runs each state's entry action and can chain into further states, while two coroutines
 * advance the machine apart from path arrival. StartMission sets the counters, StartTask picks the
 * first state, and the state is saved, copied and resumed after loading.
 */
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskMissionExploreMansion : TaskMissionMansion
{

    protected CharacterMove m_oCharacterMove;

    /// <summary>
    /// Values double as GoTo ids, so their order matters: GO_FRONT_OF_DOOR is 0, ENTERING_MANSION
    /// 1, START_WANDERING_IN_ROOM 2, WANDERING_IN_ROOM 3, and so on.
    /// </summary>
    enum State
    {
        GO_FRONT_OF_DOOR,
        ENTERING_MANSION,
        START_WANDERING_IN_ROOM,
        WANDERING_IN_ROOM,
        START_WAITING_IN_ROOM,
        WAITING_IN_ROOM,
        SEARCHING,
        STOP
    }

    State m_oCurrentState;

    /// <summary>
    /// Rooms still allowed in the search; each SEARCHING entry without a floor target consumes one,
    /// and zero makes IsTaskFinished true.
    /// </summary>
    int m_iNbRoomSearched;
    /// <summary>
    /// Moves left in the current room before searching again; StartTask compares it with the
    /// configured default to tell whether wandering has begun.
    /// </summary>
    int m_iNbWanderingLeft;

    /// <summary>
    /// Position captured when wandering starts in a room; GetNextPositionInRoom falls back to it
    /// when no walkable floor is found.
    /// </summary>
    Vector3 m_vOriginPosition;
    float m_fWaitingInRoomTimeLeft;

    /// <summary>
    /// Set when entering through the unlocked front door begins or when exploration ends; it keeps
    /// StartTask from sending the character back to the road.
    /// </summary>
    public bool m_bEnterMansion;

    public TaskMissionExploreMansion(Character oCharacter)
        :base(oCharacter)
    {
        m_oCharacterMove = oCharacter.m_oCharacterMove;
        m_oCurrentState = State.STOP;
    }

    /// <summary>
    /// Registers the arrival callbacks, then resumes a pending floor target if one exists,
    /// otherwise goes to the front door only for a fresh mission outside every room, and in every
    /// other case starts searching.
    /// </summary>
    public override void StartTask()
    {
        base.StartTask();

        initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

        if (m_oRandomFloorGoTo != null)
        {
            m_oCurrentState = State.SEARCHING;
            GoTo(GridMap.m_sGridMap.GetCenterCell(m_oRandomFloorGoTo.m_oGridPosition), GetCurrentState());
        }
        else
            if(!m_bEnterMansion && m_iNbWanderingLeft == (int)GamePlayDataBase.Instance.I_DEFAULT_WANDERING_CHANGE_POS_IN_ROOM._ValueF && GetCharacterRoom() == null)
        {
            SetState(State.GO_FRONT_OF_DOOR);
        }
        else
        {
            SetState(State.SEARCHING);
        }
    }

    /// <summary>
    /// Receives the id given to GoTo; the START_* and WAITING states issue no GoTo in this class,
    /// so only four cases need handling.
    /// </summary>
    public void CallbackArrived(int iGoToId)
    {
        switch ((State)iGoToId)
        {
            case State.GO_FRONT_OF_DOOR:
                SetState(State.ENTERING_MANSION);
                break;
            case State.ENTERING_MANSION:
                // Victims keep a record of crossed doors, which GoNextDoor reads when ranking
                // doors.
                if (m_oCharacter is Victim)
                {
                    (m_oCharacter as Victim).AddDoorCrossed(m_oPreviousDoor);
                }
                SetState(State.START_WANDERING_IN_ROOM);
                break;
            case State.WANDERING_IN_ROOM:
                SetState(State.START_WAITING_IN_ROOM);
                break;
            // Arrival at a floor picked behind a door means a new room was reached, so the target
            // is cleared and wandering begins there; otherwise searching continues with the next
            // room.
            case State.SEARCHING:
                if (m_oRandomFloorGoTo != null)
                {
                    m_oRandomFloorGoTo = null;
                    SetState(State.START_WANDERING_IN_ROOM);
                }
                else
                {
                    SetState(State.SEARCHING);
                }

                // m_oPreviousDoor was set by GotToRoomBehindDoor when the door was chosen, so it
                // is the door just crossed.
                if (m_oCharacter is Victim && m_oPreviousDoor != null)
                    (m_oCharacter as Victim).AddDoorCrossed(m_oPreviousDoor);

                break;
        }
    }

    /// <summary>
    /// Stores the state, then runs its entry action; several branches call SetState again, so one
    /// call can chain, e.g. START_WANDERING_IN_ROOM to WANDERING_IN_ROOM to SEARCHING when the move
    /// count is zero.
    /// </summary>
    void SetState(State eState)
    {
        m_oCurrentState = eState;
        switch (m_oCurrentState)
        {
            case State.GO_FRONT_OF_DOOR:
                if (ObjectOnMapDoor.m_oFrontDoor != null)
                {
                    // The id makes CallbackArrived switch to ENTERING_MANSION on arrival.
                    GoTo(GetRoadPosInFrontOfFrontDoor(), (int)m_oCurrentState);
                }
                else
                {
                    ExploreFinished();
                }

                break;
            case State.ENTERING_MANSION:
                if (ObjectOnMapDoor.m_oFrontDoor != null)
                {
                    if (ObjectOnMapDoor.m_oFrontDoor.m_bIsLock)
                    {
                        ExploreFinished();
                    }
                    else
                    {
                        m_bEnterMansion = true;
                        // The coroutine can switch to wandering as soon as the character steps off
                        // the door onto a floor, before the path ends.
                        m_oCharacter.StartCoroutine(DetectInMansion());
                        m_oPreviousDoor = ObjectOnMapDoor.m_oFrontDoor;
                        // Head to the floor nearest the front door in the room behind it; with no
                        // room found, walk to the door cell itself.
                        if (!GotToRoomBehindDoor(null, ObjectOnMapDoor.m_oFrontDoor, false, true))
                        {
                            GoTo(GridMap.m_sGridMap.GetCenterCell(ObjectOnMapDoor.m_oFrontDoor.m_oGridPosition), (int)m_oCurrentState);
                        }
                    }
                }
                else
                {
                    ExploreFinished();
                }

                break;
            case State.START_WANDERING_IN_ROOM:
                // Worked example: with a configured count of 3 the character makes three moves,
                // each followed by a wait, and then searches.
                m_iNbWanderingLeft = (int)GamePlayDataBase.Instance.I_DEFAULT_WANDERING_CHANGE_POS_IN_ROOM._ValueF;
                m_vOriginPosition = m_oCharacterMove.transform.position;
                SetState(State.WANDERING_IN_ROOM);
                break;
            case State.WANDERING_IN_ROOM:
                if (m_iNbWanderingLeft > 0)
                {
                    // Fills m_vRandomNextPosition with a random walkable floor of the room, or the
                    // origin position when none is found.
                    GetNextPositionInRoom(ref m_vRandomNextPosition, m_oRandomFloorGoTo, m_oCharacterMove, m_vOriginPosition);
                    // 3 is the integer of WANDERING_IN_ROOM, so arrival leads to
                    // START_WAITING_IN_ROOM.
                    GoTo(m_vRandomNextPosition, 3);
                    --m_iNbWanderingLeft;
                }
                else
                {
                    SetState(State.SEARCHING);
                }
                break;
            case State.START_WAITING_IN_ROOM:
                m_fWaitingInRoomTimeLeft = GamePlayDataBase.Instance.F_EXPLORE_WAITING_DURATION_ON_POS_IN_ROOM._ValueF;
                SetState(State.WAITING_IN_ROOM);
                break;
            case State.WAITING_IN_ROOM:
                m_oCharacter.StartCoroutine(WaitingInRoom());
                break;
            // A pending floor target is resumed first; otherwise one room is consumed and a door
            // chosen. Example with a count of 2: two doors are taken, and the third search ends
            // the exploration.
            case State.SEARCHING:
                if (m_oRandomFloorGoTo != null)
                {
                    GoTo(GridMap.m_sGridMap.GetCenterCell(m_oRandomFloorGoTo.m_oGridPosition), GetCurrentState());
                }
                else if (m_iNbRoomSearched > 0)
                {
                    --m_iNbRoomSearched;

                    // get the room we are, or the room behind the dooor
                    RoomManager.Room oRoom = GetCharacterRoom();

                    if (oRoom != null)
                    {
                        // A room without doors ends the exploration, since no door can be taken.
                        if (oRoom.m_oRoomDoors.Count > 0)
                        {
                            m_oRandomFloorGoTo = null;
                            // On success GoNextDoor has already issued the GoTo and stored
                            // m_oRandomFloorGoTo, whose arrival comes back through
                            // CallbackArrived's SEARCHING case.
                            ObjectOnMapDoor oDoor = GoNextDoor(oRoom);
                            if (oDoor == null)
                            {
                                ExploreFinished();
                            }
                        }
                        else
                        {
                            ExploreFinished();
                        }
                    }
                    else
                    {
                       ExploreFinished();

                    }

                }
                else
                {
                    ExploreFinished();
                }
                break;
        }
    }

    /// <summary>
    /// Counts the wait down by frame time; an interrupt or any other state change ends the loop
    /// without advancing, so only a completed wait moves on to the next wandering step.
    /// </summary>
    IEnumerator WaitingInRoom()
    {
        while (m_fWaitingInRoomTimeLeft > 0 && m_oCurrentState == State.WAITING_IN_ROOM)
        {
            m_fWaitingInRoomTimeLeft -= Time.deltaTime;
            yield return null;
        }
        if (m_oCurrentState == State.WAITING_IN_ROOM)
        {
            SetState(State.WANDERING_IN_ROOM);
        }
    }

    /// <summary>
    /// Watches the character's grid cell each frame while entering; a door cell followed by a
    /// non-door floor cell means the character is inside.
    /// </summary>
    IEnumerator DetectInMansion()
    {
        bool bPassedADoor = false;
        while (m_oCurrentState == State.ENTERING_MANSION)
        {
            if (GridMap.m_sGridMap.m_oDoorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] > DoorType.NO_DOOR)
            {
                bPassedADoor = true;
            }
            if (bPassedADoor && GridMap.m_sGridMap.m_oDoorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] == DoorType.NO_DOOR
                &&  GridMap.m_sGridMap.m_oFloorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] > FloorType.NO_FLOOR)
            {
                m_oCharacterMove.ResetPath(); // Do this to catch any callback
                SetState(State.START_WANDERING_IN_ROOM);
                break;
            }
            yield return null;
        }
    }

    /// <summary>
    /// Scratch buckets reused by every GoNextDoor call, named from least to most preferred door;
    /// each call clears all five first so no door from a previous room remains.
    /// </summary>
    List<ObjectOnMapDoor> m_oDoorVeryLowPriorityListTemp = new List<ObjectOnMapDoor>();
    List<ObjectOnMapDoor> m_oDoorLowPriorityListTemp = new List<ObjectOnMapDoor>();
    List<ObjectOnMapDoor> m_oDoorMiddlePriorityListTemp = new List<ObjectOnMapDoor>();
    List<ObjectOnMapDoor> m_oDoorHighPriorityListTemp = new List<ObjectOnMapDoor>();
    List<ObjectOnMapDoor> m_oDoorVeryHighPriorityListTemp = new List<ObjectOnMapDoor>();
    /// <summary>
    /// Sorts the room's doors into five priority buckets and tries them from very high to very low,
    /// each in a random rotated order; returns the door whose room was reached, or null when no
    /// bucket yields one.
    /// </summary>
    ObjectOnMapDoor GoNextDoor(RoomManager.Room oRoom)
    {
        m_oDoorVeryLowPriorityListTemp.Clear();
        m_oDoorMiddlePriorityListTemp.Clear();
        m_oDoorLowPriorityListTemp.Clear();
        m_oDoorHighPriorityListTemp.Clear();
        m_oDoorVeryHighPriorityListTemp.Clear();

        Victim oVictim = m_oCharacter as Victim;

        // A scared victim prefers any exit door other than the one it came through.
        if (oVictim != null && oVictim.IsScared())
        {
            foreach (ObjectOnMapDoor oDoors in oRoom.m_oRoomDoors)
            {
                if (oDoors.m_oDoorType == DoorType.EXIT_DOOR && oDoors != m_oPreviousDoor)
                {
                    m_oDoorVeryHighPriorityListTemp.Add(oDoors);
                }
            }

        }

        if (oVictim != null)
        {
            foreach (ObjectOnMapDoor oDoors in oRoom.m_oRoomDoors)
            {
                // Victims skip hidden, exit and locked doors here; the door just used goes last,
                // crossed doors and the front door come next, and unvisited doors come first,
                // priority doors ahead of others.
                if (oDoors.m_oDoorType != DoorType.HIDDEN_DOOR && oDoors.m_oDoorType != DoorType.EXIT_DOOR && !oDoors.m_bIsLock)
                {
                    if (oDoors == m_oPreviousDoor)
                    {
                        m_oDoorVeryLowPriorityListTemp.Add(oDoors);
                    }
                    else
                        if (oDoors == ObjectOnMapDoor.m_oFrontDoor || oVictim.m_oDoorCrossed.Contains(oDoors))
                        {
                            m_oDoorLowPriorityListTemp.Add(oDoors);
                        }
                        else
                        {
                            if (oDoors.m_oDoorType == DoorType.PRIORITY_DOOR)
                            {
                                m_oDoorHighPriorityListTemp.Add(oDoors);
                            }
                            else
                            {
                                m_oDoorMiddlePriorityListTemp.Add(oDoors);
                            }
                        }
                }
            }
        }
        else
        {
            // Non-victims consider locked doors too, and only push the previous door to the end.
            foreach (ObjectOnMapDoor oDoors in oRoom.m_oRoomDoors)
            {
                if (oDoors == m_oPreviousDoor)
                {
                    // to check other door before back
                    m_oDoorVeryLowPriorityListTemp.Add(oDoors);
                }
                else
                    if (oDoors.m_oDoorType != DoorType.HIDDEN_DOOR && oDoors.m_oDoorType != DoorType.EXIT_DOOR)
                {

                    m_oDoorMiddlePriorityListTemp.Add(oDoors);
                }
                else
                {
                    // Adds every door of the room, not only the hidden or exit one, to the low
                    // bucket.
                    m_oDoorLowPriorityListTemp.AddRange(oRoom.m_oRoomDoors);
                }
            }
        }

        // Exterior cells are never tried here, so only a door leading to another room can be
        // chosen.
        ObjectOnMapDoor oGoToDoor = TryDoors(oRoom, m_oDoorVeryHighPriorityListTemp, false);
        if (oGoToDoor != null)
        {
            return oGoToDoor;
        }

        oGoToDoor = TryDoors(oRoom, m_oDoorHighPriorityListTemp, false);
        if (oGoToDoor != null)
        {
            return oGoToDoor;
        }

        oGoToDoor = TryDoors(oRoom, m_oDoorMiddlePriorityListTemp, false);
        if (oGoToDoor != null)
        {
            return oGoToDoor;
        }

        oGoToDoor = TryDoors(oRoom, m_oDoorLowPriorityListTemp, false);

        if (oGoToDoor != null)
        {
            return oGoToDoor;
        }
        else
        {
            oGoToDoor = TryDoors(oRoom, m_oDoorVeryLowPriorityListTemp, false);

            if (oGoToDoor != null)
            {
                return oGoToDoor;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// Uses the movement component's room, or while standing in a doorway the first room listed for
    /// that door; null outside both.
    /// </summary>
    public RoomManager.Room GetCharacterRoom()
    {
        if (m_oCharacterMove.m_oCurrentRoom != null)
        {
            return m_oCharacterMove.m_oCurrentRoom;
        }
        else // try to get door two
        {
            if (GridMap.m_sGridMap.m_oDoorTypeGrid[m_oCharacterMove.m_oGridPos.x, m_oCharacterMove.m_oGridPos.y] > DoorType.NO_DOOR)
            {
                ObjectOnMapDoor oObjectOnMapDoor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapDoor>(m_oCharacterMove.m_oGridPos);
                if (oObjectOnMapDoor != null && oObjectOnMapDoor.m_oRoomList.Count > 0)
                {
                    return oObjectOnMapDoor.m_oRoomList[0];
                }
            }
        }
        return null;
    }

    public override int GetCurrentState()
    {
        return (int)m_oCurrentState;
    }

    /// <summary>
    /// After entry, a locked door met on the way becomes an attack target; before entry, or while
    /// still entering, it ends the exploration.
    /// </summary>
    public void CrossingLockedDoor(ObjectOnMapDoor oDoor)
    {
        if(m_bEnterMansion && m_oCurrentState != State.ENTERING_MANSION)
        {
            m_oCharacter.m_oCharaterAI.SetAttackTarget(oDoor);
        }
        else
        {
            ExploreFinished();
        }
    }

    /// <summary>
    /// Zeroing the room count makes IsTaskFinished true, and setting m_bEnterMansion keeps a
    /// restart from going back to the road; the AI is notified only after the task is stopped.
    /// </summary>
    void ExploreFinished()
    {
        m_iNbRoomSearched = 0;
        m_iNbWanderingLeft = 0;
        m_bEnterMansion = true;
        m_oPreviousDoor = null;
        StopTask();
        m_oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.VICTIM_FINISHED_EXPLORE_MANSION, null);
    }

    public override string GetDebugInfo()
    {
        return m_oCurrentState + " m_iNbRoomSearched " + m_iNbRoomSearched + " m_iNbWanderingLeft " + m_iNbWanderingLeft;
    }

    public override bool IsTaskStoped()
    {
        return m_oCurrentState == State.STOP;
    }

    public override bool IsTaskFinished()
    {
        return m_iNbRoomSearched <= 0;
    }

    /// <summary>
    /// Unregisters the path callbacks and sets STOP, which also ends both coroutines at their next
    /// check.
    /// </summary>
    public override void OnTaskInterrupt()
    {
        base.OnTaskInterrupt();

        StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
        m_oCurrentState = State.STOP;
    }

    /// <summary>
    /// The state set here is provisional, since StartTask replaces it in every branch; a wandering
    /// count equal to its default marks the mission as fresh.
    /// </summary>
    public override void StartMission()
    {
        base.StartMission();
        m_iNbRoomSearched = (int)GamePlayDataBase.Instance.I_DEFAULT_NB_ROOM_SEARCH._ValueF;
        m_iNbWanderingLeft = (int)GamePlayDataBase.Instance.I_DEFAULT_WANDERING_CHANGE_POS_IN_ROOM._ValueF;
        m_bEnterMansion = false;
        m_oCurrentState = State.ENTERING_MANSION;
    }

    public override void EndMission()
    {
        base.EndMission();
    }

    /// <summary>
    /// The saved state and counters are what ResumeEndLoad needs to restart movement.
    /// </summary>
    public override void AddData(JObject oData)
    {
        base.AddData(oData);

        oData["m_oCurrentState"] = JToken.FromObject(m_oCurrentState);
        oData["m_iNbRoomSearched"] = JToken.FromObject(m_iNbRoomSearched);
        oData["m_iNbWanderingLeft"] = JToken.FromObject(m_iNbWanderingLeft);
        oData["m_vOriginPosition"] = JToken.FromObject(m_vOriginPosition);
        oData["m_fWaitingInRoomTimeLeft"] = JToken.FromObject(m_fWaitingInRoomTimeLeft);
        oData["m_bEnterMansion"] = JToken.FromObject(m_bEnterMansion);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);

        oData.GetDataVerif("m_oCurrentState", ref m_oCurrentState);
        oData.GetDataVerif("m_iNbRoomSearched", ref m_iNbRoomSearched);

        // The configured default is set first; the read below may overwrite it.
        m_iNbWanderingLeft = (int)GamePlayDataBase.Instance.I_DEFAULT_WANDERING_CHANGE_POS_IN_ROOM._ValueF;
        oData.GetDataVerif("m_iNbWanderingLeft", ref m_iNbWanderingLeft);
        oData.GetDataVerif("m_vOriginPosition", ref m_vOriginPosition);
        oData.GetDataVerif("m_fWaitingInRoomTimeLeft", ref m_fWaitingInRoomTimeLeft);
        oData.GetDataVerif("m_bEnterMansion", ref m_bEnterMansion);
    }

    /// <summary>
    /// The destination must be a TaskMissionExploreMansion; the as-cast yields null for any other
    /// type.
    /// </summary>
    public override void CopyMissionState(TaskMission oTaskMissionDestination)
    {
        base.CopyMissionState(oTaskMissionDestination);
        TaskMissionExploreMansion oTaskMissionExploreMansion = oTaskMissionDestination as TaskMissionExploreMansion;
        oTaskMissionExploreMansion.m_oCurrentState = m_oCurrentState;
        oTaskMissionExploreMansion.m_iNbRoomSearched = m_iNbRoomSearched;
        oTaskMissionExploreMansion.m_iNbWanderingLeft = m_iNbWanderingLeft;
        oTaskMissionExploreMansion.m_vOriginPosition = m_vOriginPosition;
        oTaskMissionExploreMansion.m_fWaitingInRoomTimeLeft = m_fWaitingInRoomTimeLeft;
    }

    /// <summary>
    /// Callbacks are registered again, then movement restarts for the loaded state: entry actions
    /// rerun for the door, entering and waiting states, while wandering and searching reissue their
    /// saved GoTo without consuming a move or a room.
    /// </summary>
    public override void ResumeEndLoad()
    {
        base.ResumeEndLoad();

        initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

        switch (m_oCurrentState)
        {
            case State.GO_FRONT_OF_DOOR:
                SetState(m_oCurrentState);
                break;
            case State.ENTERING_MANSION:
                SetState(m_oCurrentState);
                break;
            case State.WANDERING_IN_ROOM:
                GoTo(m_vRandomNextPosition, 3);
                break;
            case State.WAITING_IN_ROOM:
                // SetState does not reset the timer for this state, so the loaded time left
                // carries on.
                SetState(m_oCurrentState);
                break;
            case State.SEARCHING:
                if (m_oRandomFloorGoTo != null)
                {
                    GoTo(GridMap.m_sGridMap.GetCenterCell(m_oRandomFloorGoTo.m_oGridPosition), (int)m_oCurrentState);
                }
                else
                {
                    // With no floor target, the saved cell next to a door is the destination.
                    GoTo(GridMap.m_sGridMap.GetCenterCell(m_oBehindDoorGoTo), (int)m_oCurrentState);
                }

                break;
            // START_* states reach the default case and issue no movement.
            case State.STOP:
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Clears the search count and the door and floor targets held in the base class.
    /// </summary>
    public override void Reset()
    {
        base.Reset();
        m_iNbRoomSearched = 0;
        m_oPreviousDoor = null;
        m_oRandomFloorGoTo = null;
    }
}
