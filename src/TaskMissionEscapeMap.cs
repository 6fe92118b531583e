/*
 * Makes a character leave the map by walking to a random road entry cell. StartMission picks the
 * cell and StartTask issues the move under GO_MAP_LIMIT. Arrival switches to DONE, which hides the
 * character, reports a victim's escape or logs a monster's, marks it escaped and stops the task.
 * IsTaskFinished reports m_bEscaped, and ResumeEndLoad re-issues the move if it was in progress.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;

public class TaskMissionEscapeMap : TaskMission {
	private enum GoToRoomState
	{
		STOP,
		GO_MAP_LIMIT,
		DONE,
	}
	
	private IntVector2 m_oEmptyMapBorder;

	private CharacterMove m_oCharacterMove;

	private GoToRoomState m_eGoToRoomState = GoToRoomState.STOP;
		
	/// <summary>
	/// Set on escape and by EndMission; the base interrupt handler ends the mission only when this
	/// is true.
	/// </summary>
	private bool m_bEscaped = false;

	public TaskMissionEscapeMap(Character oCharacter) : base(oCharacter)
	{	
		m_oCharacterMove = oCharacter.m_oCharacterMove;
	}
	
	public override void StartTask()
	{
		base.StartTask();
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		
		SetState(GoToRoomState.GO_MAP_LIMIT);
	}

	public override bool IsTaskStoped()
	{
		// STOP and DONE both count as stopped, so only GO_MAP_LIMIT is running.
		return m_eGoToRoomState == GoToRoomState.DONE || m_eGoToRoomState == GoToRoomState.STOP;
	}

	public void CallbackArrived(int iGoToId)
	{
		GoToRoomState currentRoomType = (GoToRoomState)iGoToId;

		switch(currentRoomType)
		{
		case GoToRoomState.GO_MAP_LIMIT:
			SetState(GoToRoomState.DONE);
			break;
		}
	}

	private void SetState(GoToRoomState eGoToRoomState)
	{
		m_eGoToRoomState = eGoToRoomState;
		switch(m_eGoToRoomState)
		{
		case GoToRoomState.GO_MAP_LIMIT:
			GoTo(GridMap.m_sGridMap.GetCenterCell(m_oEmptyMapBorder), (int)m_eGoToRoomState);
			break;
		case GoToRoomState.DONE:
			// Hides the character's game object once it reaches the edge.
			m_oCharacter.gameObject.SetActive(false);
			// A character may match Victim or Monster; each cast is checked on its own.
			Victim 		oVictim 	= m_oCharacter as Victim;
			if (oVictim != null)
							oVictim.VictimEscapeed();

			Monster 	oMonster 	= m_oCharacter as Monster;
			if (oMonster != null)
				UserAlertManager.m_sUserAlertManager.AddLogMessage(ScriptLocalization.GUI_LOG_MONSTER_ESCAPE);
			
			m_bEscaped = true;
			StopTask();
			break;
		}
	}

	private void CantEscape()
	{
		m_bEscaped = true;
		StopTask();
	}

	public override bool IsTaskFinished()
	{
		return m_bEscaped;
	}

	public override void StartMission()
	{
		base.StartMission();
		// A random road entry world position is converted to its grid cell; the random index can
		// pick any entry.
		m_oEmptyMapBorder = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[Random.Range(0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count)]);
		m_bEscaped		  = false;
	}

	public override void EndMission()
	{
		base.EndMission();
		m_bEscaped		  = true;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		oData["m_oEmptyMapBorder"] 		= JToken.FromObject(m_oEmptyMapBorder);
		oData["m_bEscaped"] 			= JToken.FromObject(m_bEscaped);
		oData["m_eGoToRoomState"]		= JToken.FromObject(m_eGoToRoomState);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("m_oEmptyMapBorder", ref m_oEmptyMapBorder);
		oData.GetDataVerif("m_bEscaped", ref m_bEscaped);
		oData.GetDataVerif("m_eGoToRoomState", ref m_eGoToRoomState);
	}

	public override void CopyMissionState(TaskMission oTaskMissionDestination)
	{
		base.CopyMissionState(oTaskMissionDestination);
		TaskMissionEscapeMap oTaskMissionEscapeMapDestination = oTaskMissionDestination as TaskMissionEscapeMap;

		oTaskMissionEscapeMapDestination.m_oEmptyMapBorder 		= m_oEmptyMapBorder;
		oTaskMissionEscapeMapDestination.m_bEscaped			 	= m_bEscaped;
		oTaskMissionEscapeMapDestination.m_eGoToRoomState 		= m_eGoToRoomState;
		
	}

	public override void ResumeEndLoad()
	{
	    base.ResumeEndLoad();
		initPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		
		// Only an interrupted move is re-issued. DONE is not re-entered, so its deactivation and
		// messages are not repeated.
		switch(m_eGoToRoomState)
		{
		case GoToRoomState.GO_MAP_LIMIT:
			GoTo(GridMap.m_sGridMap.GetCenterCell(m_oEmptyMapBorder), (int)m_eGoToRoomState);
			break;
		}

	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		StopPath(m_oCharacterMove, CallbackArrived, DefaultCantReach);
		// STOP makes IsTaskStoped true; the next StartTask sets GO_MAP_LIMIT again.
		m_eGoToRoomState = GoToRoomState.STOP;
	}


}
