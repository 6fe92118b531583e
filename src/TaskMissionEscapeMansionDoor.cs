/*
 * Drives a character out of the mansion as a state machine. SetState picks the next move and
 * starts a GoTo tagged with the state's number, and CallbackArrived turns that tag into the next
 * state when the path ends. A victim inside a room first chooses a door to leave through; any
 * other character walks straight to the border cell chosen at random in StartMission. Either
 * map-limit state ends in DONE, which reports the escape, deactivates the character and stops the
 * task. AddData, GetData and CopyMissionState carry the state, border cell and escaped flag, and
 * ResumeEndLoad restarts the saved move after loading.
 */
using UnityEngine;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Collections.Generic;

public class TaskMissionEscapeMansionDoor : TaskMissionMansion
{
	//parameter
	private enum GoToRoomState
	{
		STOP,
		TURN_BACK_NEXT_DOOR,
		GO_FRONT_OF_FRONT_DOOR,
		GO_MAP_LIMIT,
		WANDERING_IN_ROOM,
		GO_MAP_LIMIT_UNTIL_ROOM,
		DONE,
	}

	//component
	private CharacterMove m_oCharacterMove;
	private GoToRoomState m_eGoToRoomState;
	/// <summary>
	/// Grid cell of a road entry, set in StartMission and used as the goal of both map-limit
	/// states.
	/// </summary>
	private IntVector2 m_oEmptyMapBorder;
	/// <summary>
	/// Read by IsTaskFinished; set by CantEscape and EndMission, not by reaching DONE.
	/// </summary>
	private bool m_bEscaped;
	/// <summary>
	/// These three lists are cleared and refilled each time TURN_BACK_NEXT_DOOR chooses a door.
	/// </summary>
	private List<ObjectOnMapDoor> m_oDoorExitTemp = new List<ObjectOnMapDoor>();
	private List<ObjectOnMapDoor> m_oNewDoor = new List<ObjectOnMapDoor>();
	private List<ObjectOnMapDoor> m_oDoorLockedTemp = new List<ObjectOnMapDoor>();



	public TaskMissionEscapeMansionDoor(Character oCharacter) : base(oCharacter)
	{
		m_oCharacterMove = oCharacter.m_oCharacterMove;
	}

	public override void StartTask()
	{
		base.StartTask();

		//init comportement
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		// The door choice reads the victim's crossed-door list, so only a victim standing in a
		// room starts there.
		if (m_oCharacterMove.m_oCurrentRoom != null && m_oCharacter is Victim)
		{
			SetState(GoToRoomState.TURN_BACK_NEXT_DOOR);
		}
		else
		{
			SetState(GoToRoomState.GO_MAP_LIMIT);
		}
	}

	public override bool IsTaskStoped()
	{
		// Both STOP and DONE count as stopped.
		return m_eGoToRoomState == GoToRoomState.DONE || m_eGoToRoomState == GoToRoomState.STOP;
	}

	//Arrived callback function
	public void CallbackArrived(int iGoToId)
	{
		// Reaching a door re-runs the door choice in the new room, the front-door road leads on to
		// the map limit, wandering ends with a new door choice, and either map-limit state
		// finishes the escape. Any other id is ignored.
		switch ((GoToRoomState)iGoToId)
		{
			case GoToRoomState.TURN_BACK_NEXT_DOOR:
				SetState(GoToRoomState.TURN_BACK_NEXT_DOOR);
				break;
			case GoToRoomState.GO_FRONT_OF_FRONT_DOOR:
				SetState(GoToRoomState.GO_MAP_LIMIT);
				break;
			case GoToRoomState.WANDERING_IN_ROOM:
				SetState(GoToRoomState.TURN_BACK_NEXT_DOOR);
				break;
			case GoToRoomState.GO_MAP_LIMIT:
			case GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM:
				SetState(GoToRoomState.DONE);
				break;
		}
	}

	//STATE OF MISSION
	private void SetState(GoToRoomState eGoToRoomState)
	{
		// The state is stored before the switch, so a nested SetState inside a case replaces it.
		m_eGoToRoomState = eGoToRoomState;

		switch (m_eGoToRoomState)
		{
			case GoToRoomState.TURN_BACK_NEXT_DOOR:
			{
				RoomManager.Room oCurrentRoom = m_oCharacterMove.m_oCurrentRoom;

				//test random goto
				if(oCurrentRoom == null)
				{
					// Outside any room, the last random floor target's room is used, or else a
					// random room joined by a door on the character's cell.
					if(m_oRandomFloorGoTo != null)
					{
						oCurrentRoom = m_oRandomFloorGoTo.m_oRoom;
					}
					else
					{
						ObjectOnMapDoor oDoor = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapDoor>(m_oCharacterMove.m_oGridPos);
						if(oDoor != null)
						{
							var oRoomList = oDoor.m_oRoomList;
							oCurrentRoom = oRoomList[Random.Range(0, oRoomList.Count)];
						}
					}
				}

				//if equals out of scene ?
				if(oCurrentRoom == null || oCurrentRoom.m_oRoomDoors.Count == 0)
				{
					SetState(GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM);
				}
				else
				{
					//find interesting door
					m_oDoorExitTemp.Clear();
					// iDoorIndex ends as the lowest index in the victim's crossed-door list among
					// this room's unlocked doors. Example: crossed list [A, B, C] and room doors C
					// and B, both unlocked, gives 1, door B.
					int iDoorIndex = int.MaxValue;
					bool bComeFromDoor = false;
					// Stays true only when every door of the room is a hidden door.
					bool bRoomNotEmpty = true;
					ObjectOnMapDoor oFrontDoor = null;

					m_oDoorExitTemp.Clear();
					m_oNewDoor.Clear();
					m_oDoorLockedTemp.Clear();
					m_oRandomFloorGoTo = null;
					//check door
					for (int iIndexDoor = 0; iIndexDoor < oCurrentRoom.m_oRoomDoors.Count; iIndexDoor++)
					{
						var oDoor = oCurrentRoom.m_oRoomDoors[iIndexDoor];
						// Exit doors other than the one the character came through.
						if (oDoor.m_oDoorType == DoorType.EXIT_DOOR && oDoor != m_oPreviousDoor)
						{
							m_oDoorExitTemp.Add(oDoor);
						}
						if (oDoor == ObjectOnMapDoor.m_oFrontDoor)
						{
							oFrontDoor = oDoor;
						}

						//find the most late room the victim cross
						int iIndex = (m_oCharacter as Victim).m_oDoorCrossed.IndexOf(oDoor);
						// An unlocked door already crossed is a return candidate; other unlocked,
						// non-hidden doors are new candidates.
						if (iIndex != -1 && iIndex < iDoorIndex && !oDoor.m_bIsLock)
						{
							iDoorIndex = iIndex;
							bComeFromDoor = true;
						}
						else if (oDoor.m_oDoorType != DoorType.HIDDEN_DOOR && !oDoor.m_bIsLock)
						{
							m_oNewDoor.Add(oDoor);
						}

						//search if room has only hidden doors
						if (oDoor.m_oDoorType != DoorType.HIDDEN_DOOR)
						{
							bRoomNotEmpty = false;
						}
						if (oDoor.m_bIsLock)
						{
							m_oDoorLockedTemp.Add(oDoor);
						}
					}

					//HAVE FRONT DOOR ?
					ObjectOnMapDoor oDoorTemp = null;
					// Order of choice: the front door, then for a scared victim an exit door
					// through TryDoors. If neither gives a door: only hidden doors means wander, a
					// crossed door means go behind it, then new doors, then attacking the first
					// locked door, else the border.
					bool bHaveFrontDoor = false;
					if(oFrontDoor != null)
					{
						SetState(GoToRoomState.GO_FRONT_OF_FRONT_DOOR);
						bHaveFrontDoor = true;
					}
					//scared victim goto exit door that is not the previous door
					else if (m_oDoorExitTemp.Count > 0 && m_oCharacter is Victim && (m_oCharacter as Victim).IsScared())
					{
						oDoorTemp = TryDoors(oCurrentRoom, m_oDoorExitTemp, true);
					}

					//TRY all previous new door
					if (oDoorTemp == null && !bHaveFrontDoor)
					{
						if (bRoomNotEmpty)
						{
							//no exit and hidden door
							SetState(GoToRoomState.WANDERING_IN_ROOM);
						}
						else if (iDoorIndex >= 0 && bComeFromDoor)
						{
							//if victim come from door, take him
							GotToRoomBehindDoor(oCurrentRoom, (m_oCharacter as Victim).m_oDoorCrossed[iDoorIndex], false, true);
						}
						else if (m_oNewDoor.Count > 0)
						{
							//try new exit door in room
							TryDoors(oCurrentRoom, m_oNewDoor, true);
						}
						else if(m_oDoorLockedTemp.Count > 0)
						{
							//attack locked door 
							AttackDoor(m_oDoorLockedTemp[0]);
						}
						else
						{
							//goto map limit
							SetState(GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM);
						}
					}
				}
			}
			break;
			case GoToRoomState.WANDERING_IN_ROOM:
            {
                //wandering in room
                GetNextPositionInRoom(ref m_vRandomNextPosition, m_oRandomFloorGoTo, m_oCharacterMove, m_oCharacterMove.transform.position);
                // Arriving here re-runs the door choice.
                GoTo(m_vRandomNextPosition, (int)GoToRoomState.WANDERING_IN_ROOM);
            }
            break;
			case GoToRoomState.GO_FRONT_OF_FRONT_DOOR:
				// Arriving here switches to GO_MAP_LIMIT.
				GoTo(GetRoadPosInFrontOfFrontDoor(), (int)m_eGoToRoomState);
				break;
			case GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM:
				GoTo(GridMap.m_sGridMap.GetCenterCell(m_oEmptyMapBorder), (int)m_eGoToRoomState);
				// The process id lets a coroutine from an earlier run end once the id changes.
				m_oCharacter.StartCoroutine(ChangeRoom(m_iProcessID, m_oCharacterMove.m_oCurrentRoom));
				break;
			case GoToRoomState.GO_MAP_LIMIT:
				GoTo(GridMap.m_sGridMap.GetCenterCell(m_oEmptyMapBorder), (int)m_eGoToRoomState);
				break;
			case GoToRoomState.DONE:
				//victim escapeed
				Victim oVictim = m_oCharacter as Victim;
				if(oVictim != null)
				{
					oVictim.VictimEscapeed();
				}
				Monster oMonster = m_oCharacter as Monster;
				if(oMonster != null)
				{
					UserAlertManager.m_sUserAlertManager.AddLogMessage(ScriptLocalization.GUI_LOG_MONSTER_ESCAPE);
				}

				//disable
				m_oCharacter.gameObject.SetActive(false);

				//mission is end
				StopTask();
				break;
		}
	}

	//coroutine
	//from the 'until' mosnter/victim select the next room while goto the map limit
	private System.Collections.IEnumerator ChangeRoom(int iProcessID, RoomManager.Room oCurrentRoom)
	{
		// Runs once per frame while the process id and state are unchanged; the first check comes
		// after one frame. The room is compared against the one held when the coroutine started,
		// which may be null.
		while (m_iProcessID == iProcessID && m_eGoToRoomState == GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM)
		{
			yield return null;

			//search not the same victim monster room ?
			if (m_oCharacterMove.m_oCurrentRoom != null && m_oCharacterMove.m_oCurrentRoom != oCurrentRoom)
			{
				// This changes the state, so the loop ends on its next test.
				SetState(GoToRoomState.TURN_BACK_NEXT_DOOR);
			}
		}
	}

	//victim cant escape, stop the task
	private void CantEscape()
	{
		//stop
		m_bEscaped = true;
		StopTask();
	}

	//MISSION
	public override bool IsTaskFinished()
	{
		return m_bEscaped;
	}

	public override void StartMission()
	{
		base.StartMission();

		// Needs at least one road entry position; one is picked at random and turned into a grid
		// cell.
		m_oEmptyMapBorder = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[Random.Range(0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count)]);

		m_bEscaped = false;
	}

	//stop the mission
	public override void EndMission()
	{
		base.EndMission();

		//escaped because mission stop
		m_bEscaped = true;
	}

	public override int GetCurrentState()
	{
		return (int)m_eGoToRoomState;
	}

	//DATA
	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		// GetData reads these back under the same keys.
		oData["m_eGoToRoomState"] = JToken.FromObject(m_eGoToRoomState);
		oData["m_oEmptyMapBorder"] = JToken.FromObject(m_oEmptyMapBorder);
		oData["m_bEscaped"] = JToken.FromObject(m_bEscaped);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("m_eGoToRoomState", ref m_eGoToRoomState);
		oData.GetDataVerif("m_oEmptyMapBorder", ref m_oEmptyMapBorder);
		oData.GetDataVerif("m_bEscaped", ref m_bEscaped);
		// Also hands the key m_oDoor to the object resolver along with this task.
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this, oData, "m_oDoor");
	}

	public override void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		base.CopyMissionState(oTaskMissionDestination);

		TaskMissionEscapeMansionDoor oTaskMissionEscapeMansionDoor = oTaskMissionDestination as TaskMissionEscapeMansionDoor;

		// Only the state, border cell and escaped flag are copied here; everything else comes from
		// the base copy.
		oTaskMissionEscapeMansionDoor.m_eGoToRoomState = m_eGoToRoomState;
		oTaskMissionEscapeMansionDoor.m_oEmptyMapBorder = m_oEmptyMapBorder;

		oTaskMissionEscapeMansionDoor.m_bEscaped = m_bEscaped;
	}

	//DATA END LOAD, INIT COMPONENT AND RESTART MISSION
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();

		//missionstate
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

		// Only moving states restart their path. STOP
		// and DONE issue no new move here.
		switch (m_eGoToRoomState)
		{
			// Resumes the saved walk to the random floor target, or else to the cell behind the
			// door, without choosing a door again.
			case GoToRoomState.TURN_BACK_NEXT_DOOR:
            {
                //goto room, if goto room is null, randomgoto is set
                if (m_oRandomFloorGoTo != null)
                {
                    GoTo(GridMap.m_sGridMap.GetCenterCell(m_oRandomFloorGoTo.m_oGridPosition), (int)m_eGoToRoomState);
                }
                else
                {
                    GoTo(GridMap.m_sGridMap.GetCenterCell(m_oBehindDoorGoTo), (int)m_eGoToRoomState);
                }
            }
            break;
			case GoToRoomState.GO_FRONT_OF_FRONT_DOOR:
				// Calling SetState again restarts the state's GoTo.
				SetState(m_eGoToRoomState);
				break;
			case GoToRoomState.GO_MAP_LIMIT:
			case GoToRoomState.WANDERING_IN_ROOM:
			case GoToRoomState.GO_MAP_LIMIT_UNTIL_ROOM:
				// For GO_MAP_LIMIT_UNTIL_ROOM this also starts a new ChangeRoom coroutine.
				SetState(m_eGoToRoomState);
				break;
			default:
				break;
		}
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		//stop path
		StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		// STOP makes IsTaskStoped true; clearing the previous door lets the next door choice count
		// every exit door.
		m_eGoToRoomState = GoToRoomState.STOP;

		//no previous door
		//so no hard obstacle
		m_oPreviousDoor = null;
	}
}
