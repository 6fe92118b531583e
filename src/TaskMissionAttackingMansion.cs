/*
 * Drives an attacker through a state machine of moves and timed waits. StartMission picks a first
 * target cell and an entry cell. StartTask then walks to the entry cell, waits there with a
 * warning shown, and enters a loop: walk to a target, pick the next one, wait 10 to 15 seconds.
 * Every GoTo passes its state as the go-to id, so CallbackArrived knows which move ended. The loop
 * runs until SearchFinished, which is never true here and is overridden by subclasses.
 */
using Newtonsoft.Json.Linq;
using System.Collections;
using UnityEngine;

public class TaskMissionAttackingMansion : TaskMission {

    /// <summary>
    /// Random.Range with ints excludes the maximum, so exterior offsets run from -20 to 19 cells on
    /// each axis.
    /// </summary>
    public const int I_RADOM_SIZE = 20;
	protected CharacterMove m_oCharacterMove;

	private Vector3	m_vNextPosition;
	private Vector3	m_vEnteringMapPos;

    public const float F_WAITING_DURATION_BEFORE_ATTACK = 120;
	/// <summary>
	/// Seconds left in the current wait, counted down by Wait and saved, so a WAITING state resumes
	/// with its remaining time.
	/// </summary>
	private float					m_fDurationBeforeNewtPosition;	

    /// <summary>
    /// Used by subclasses as a count meaning no limit.
    /// </summary>
    public const int                I_INFINITE_SEARCH = -1;

    private enum SearchState
    {
		GO_POSITION_BEFORE_ATTACK,
		WAIT_POS_BEFORE_ATTACK,
		START_WAITING,
        WAITING,
        SEARCHING,
        END_SEARCHING,
        STOP
    }
    private SearchState m_eSearchState;
    /// <summary>
    /// Chooses the first state on StartTask; it is cleared on entering SEARCHING, so a restarted
    /// task skips the entry approach.
    /// </summary>
    private bool        m_bEnteringMap = true;

    public TaskMissionAttackingMansion (Character oCharacter) : base(oCharacter)
	{
		m_oCharacterMove		= oCharacter.m_oCharacterMove;
		
		m_eSearchState			= SearchState.STOP;
	}

    public override void StartTask()
    {
        base.StartTask();
        initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);

        if (!SearchFinished())
        {
            if (m_bEnteringMap)
            {
				SetState(SearchState.GO_POSITION_BEFORE_ATTACK);
            }
            else
            {
                SetState(SearchState.SEARCHING);
            }
        }
        else
        {
            StopTask();
        }

    }

    public void CallbackArrived (int iGoToId)
    {
        // The id is the state that SetState cast to int when it issued the move.
        SearchState currentSearchState = (SearchState)iGoToId;
        switch (currentSearchState)
        {
			case SearchState.GO_POSITION_BEFORE_ATTACK:
				SetState(SearchState.WAIT_POS_BEFORE_ATTACK);
			break;
			case SearchState.START_WAITING:
			break;
			case SearchState.WAITING:
				break;
			case SearchState.SEARCHING:
				SetState(SearchState.END_SEARCHING);	
            break;
			case SearchState.STOP:
            	break;
			default:
				break;
        }
    }

    private void SetState(SearchState eSearchState)
    {
        m_eSearchState = eSearchState;
        switch (eSearchState)
        {
		case SearchState.GO_POSITION_BEFORE_ATTACK:
			GoTo(m_vEnteringMapPos, (int)m_eSearchState);
			break;
		case SearchState.WAIT_POS_BEFORE_ATTACK:
			m_fDurationBeforeNewtPosition = F_WAITING_DURATION_BEFORE_ATTACK;
			// The current process id is captured so that a coroutine left over from an earlier run
			// of the task stops without changing state.
			m_oCharacterMove.StartCoroutine(Wait(m_iProcessID, eSearchState, SearchState.SEARCHING));
			Singleton<AttackWarningPanel>.m_sInstance.ShowForTarget(m_vEnteringMapPos);
			break;
		case SearchState.START_WAITING:
				if (!IsTaskStoped())
				{
					if (!SearchFinished())
					{
						// Random.value is in [0, 1], so the pause lasts 10 to 15 seconds.
						m_fDurationBeforeNewtPosition = 5 * Random.value + 10;
						SetState(SearchState.WAITING);
					}
					else
					{
						StopTask();
					}
				}
			break;
            case SearchState.WAITING:
                m_oCharacterMove.StartCoroutine(Wait(m_iProcessID,eSearchState, SearchState.SEARCHING));
                break;
            case SearchState.SEARCHING:
                m_bEnteringMap = false;
                GoTo(m_vNextPosition, (int)m_eSearchState);
                break;
            case SearchState.END_SEARCHING:
				// Picks the next target, then falls straight through START_WAITING into a new wait
				// by recursive SetState calls.
				UpdateNextPosition();
				SetState(SearchState.START_WAITING);
                break;
            case SearchState.STOP:
                break;
			default:
				break;
        }
    }

    virtual public
    bool SearchFinished(){ return false; }

    private IEnumerator Wait (int iProcessID,SearchState eSearchState, SearchState eNextState)
    {
        // The loop ends when time runs out, the state changes or the process id changes. Only the
        // first case reaches the transition below, because the check that follows repeats the last
        // two conditions.
        while (m_fDurationBeforeNewtPosition > 0 && m_eSearchState == eSearchState && iProcessID == m_iProcessID)
        {
            m_fDurationBeforeNewtPosition -= Time.deltaTime;
             yield return null;
        }


        if (m_eSearchState == eSearchState && iProcessID == m_iProcessID)
        {
            SetState(eNextState);
        }
    }

    public override bool IsTaskStoped()
	{
		return m_eSearchState == SearchState.STOP;
	}

    public override bool IsTaskFinished()
    {
        return SearchFinished();
    }

    virtual public void UpdateNextPosition()
    {
		m_vNextPosition = GetNextRoomPosition();
    }

    virtual public Vector3 GetNextRoomPosition()
    {
        if (RoomManager.m_sRoomManager.m_oRoomList.Count > 0)
        {
            return GetRandomPosInRoom(RoomManager.m_sRoomManager.m_oRoomList[Random.Range(0, RoomManager.m_sRoomManager.m_oRoomList.Count)]);
        }
        return GetNextExteriorPosition();
    }

    public Vector3 GetRandomPosInRoom(RoomManager.Room oRoom)
    {
        ObjectOnMapFloor oFloor = oRoom.m_oRoomFloors[Random.Range(0, oRoom.m_oRoomFloors.Count)];        
        return GridMap.m_sGridMap.GetCenterCell(oFloor.m_oGridPosition);
    }

    public Vector3 GetNextExteriorPosition()
    {
        // Tries three random cells near the character that have neither floor nor wall, then falls
        // back to the map's centre cell whatever it holds.
        for (int i = 3; i > 0; i--)
        {
            // Example: at x = 5 on a map wider than 25 cells, offsets of -20 to 19 give -15 to 24,
            // clamped to 0 to 24.
            int iX = (m_oCharacterMove.m_oGridPos.x + UnityEngine.Random.Range(-I_RADOM_SIZE, I_RADOM_SIZE)).Clamp(0, GridMap.m_sGridMap.m_iNbWidthSubdiv - 1);
            int iY = (m_oCharacterMove.m_oGridPos.y + UnityEngine.Random.Range(-I_RADOM_SIZE, I_RADOM_SIZE)).Clamp(0, GridMap.m_sGridMap.m_iNBHeightSubdiv - 1);

            if (GridMap.m_sGridMap.m_oFloorTypeGrid[iX, iY] == FloorType.NO_FLOOR && GridMap.m_sGridMap.m_oWallTypeGrid[iX, iY] == WallType.NO_WALL)
            {
                return GridMap.m_sGridMap.GetCenterCell(new IntVector2(iX, iY));
            }
        }
        return GridMap.m_sGridMap.GetCenterCell(new IntVector2(GridMap.m_sGridMap.m_iNbWidthSubdiv / 2, GridMap.m_sGridMap.m_iNBHeightSubdiv / 2));
    }

	/// <summary>
	/// Returns the centre of the cell the character stands on, used as the spot to wait at before
	/// the attack.
	/// </summary>
	public Vector3 GetEnteringMapPosition()
	{
		IntVector2 oGridPosition = m_oCharacter.m_oCharacterMove.m_oGridPos;
		GridMap.m_sGridMap.GetNearestFreeBlock(oGridPosition);
		return GridMap.m_sGridMap.GetCenterCell(oGridPosition);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["m_vNextPosition"] 			= JToken.FromObject(m_vNextPosition);
		oData["m_vEnteringMapPos"] 			= JToken.FromObject(m_vEnteringMapPos);

		oData["m_eSearchState"]   		= JToken.FromObject(m_eSearchState);
		oData["m_fDurationBeforeNewtPosition"] = JToken.FromObject(m_fDurationBeforeNewtPosition);
		oData["m_bEnteringMap"] = JToken.FromObject(m_bEnteringMap);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("m_vNextPosition", ref m_vNextPosition);
		oData.GetDataVerif("m_vEnteringMapPos", ref m_vEnteringMapPos);

		oData.GetDataVerif("m_eSearchState", ref m_eSearchState);
		oData.GetDataVerif("m_fDurationBeforeNewtPosition", ref m_fDurationBeforeNewtPosition); 
		oData.GetDataVerif("m_bEnteringMap", ref m_bEnteringMap);
	}

	public override void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		base.CopyMissionState(oTaskMissionDestination);
		TaskMissionAttackingMansion oTaskMissionAttackingMansionDestination = oTaskMissionDestination as TaskMissionAttackingMansion;

		oTaskMissionAttackingMansionDestination.m_vNextPosition       			= m_vNextPosition;
		oTaskMissionAttackingMansionDestination.m_vEnteringMapPos       		= m_vEnteringMapPos;

		oTaskMissionAttackingMansionDestination.m_eSearchState       			= m_eSearchState;
		oTaskMissionAttackingMansionDestination.m_fDurationBeforeNewtPosition	= m_fDurationBeforeNewtPosition;		
		oTaskMissionAttackingMansionDestination.m_bEnteringMap 					= m_bEnteringMap;
	}

	public override void ResumeEndLoad()
	{
	    base.ResumeEndLoad();
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
        // Re-entering the saved state redoes its action: moves are issued again,
        // WAIT_POS_BEFORE_ATTACK restarts its full 120 seconds, and WAITING continues from the
        // restored remaining time.
        SetState(m_eSearchState);

	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		// STOP makes IsTaskStoped true and makes any running Wait coroutine exit without a
		// transition.
		m_eSearchState = SearchState.STOP;

		if(Singleton<AttackWarningPanel>.m_sInstance != null)
			Singleton<AttackWarningPanel>.m_sInstance.Hide();
	}
	
	public override void StartMission()
	{
		base.StartMission();

		if(m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null)
		{
			// With a target object, the first destination is a random floor cell of that object's
			// room; otherwise a random room is chosen.
			m_vNextPosition = GetRandomPosInRoom((m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapFloor).m_oRoom);
		}
		else
		{
			m_vNextPosition = GetNextRoomPosition();
		}

		m_bEnteringMap = true;
		m_vEnteringMapPos = GetEnteringMapPosition();

	}

	public override void EndMission()
	{
		base.EndMission();

		// Reset also calls EndMission, so the AI receives this event on reset too.
		m_oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.END_MISSION_MANSION, null);
	}

}
