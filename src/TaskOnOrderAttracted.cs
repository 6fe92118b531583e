/*
 * Sends a character to the first attraction function among the target objects that is not fully
 * occupied, keeps it distracted in costume for a time counted in in-game hours, then ends the
 * attraction. StartTask picks the function and issues GoTo with the state as ID; CallbackArrived
 * switches to BE_DISTRACTED, which starts the CountDown coroutine, and that coroutine moves to
 * DONE. The distracting object is saved by unique ID and resolved on load, then ResumeEndLoad
 * re-finds its function and re-enters the saved state. OnTaskInterrupt stops the path, the
 * attraction and the costume and clears the distraction display.
 */
#define USE_COROUTINE
#define LOG_ALL

using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using UnityEngine;

public class TaskOnOrderAttracted : TaskOrder
{
	/// <summary>
	/// State values double as GoTo IDs handed back to CallbackArrived.
	/// </summary>
	private enum state				{	STOP						=  0,
										GO_TO_ATTRACTED_POS			=  1,
										BE_DISTRACTED				=  2,
										DONE				        =  3,
	}

	CharacterMove		m_oCharacterMove;
	ObjectOnMap			m_oObjectOnMapDsitracting;
	state				m_eCurrentState;
	float				m_fDistractedTimeLeftInHour;
	iFuncAttract 		m_oFuncRoomDistract;
	CostumeManager.CostumeType  m_eCostumeType = CostumeManager.CostumeType.NO_COSTUME;

	public TaskOnOrderAttracted(Character oCharacter):base(oCharacter)
	{
		m_oCharacterMove = oCharacter.m_oCharacterMove;
	}
	
	public override void StartTask()
	{
		base.StartTask();

		m_oFuncRoomDistract = null;

		// The first object with a function that still has room wins; if none has one, the task
		// stops below.
		foreach(ObjectOnMap oObjectOnMap in m_oActionInfo.m_oActionTarget.m_oObjectOnMapList)
		{
			iFuncAttract oFunc = oObjectOnMap.GetComponentInChildren<iFuncAttract>();

			if (oFunc != null)
			{
				if (oFunc.IsFullOccupiedByCharacter() != true)
				{
					m_oFuncRoomDistract = oFunc;
					m_oObjectOnMapDsitracting = oObjectOnMap;

					break;
				}
			}
		}

		// The costume comes from m_iData2, cast from an integer.
		m_eCostumeType = (CostumeManager.CostumeType)m_oActionInfo.m_iData2;

		CharacterAIGroup.m_sInstance.RemoveFromGroup(m_oCharacter.m_oCharaterAI);

		if(m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission is TaskMissionMansion)
		{
			(m_oCharacter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission as TaskMissionMansion).m_oRandomFloorGoTo = null;
		}

		if (m_oFuncRoomDistract != null)
		{
			m_oFuncRoomDistract.SetCharacter(m_oCharacter);

			initPath(m_oCharacterMove, new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

			SetState(state.GO_TO_ATTRACTED_POS);
		}
		else
		{
			StopTask();
		}
	}

	public void CallbackArrived(int iGoToId)
	{
		// Only arrival at the attraction position moves the task on.
		state ePathFinee = (state)iGoToId;
		
		switch (ePathFinee) 
		{
			case state.GO_TO_ATTRACTED_POS:
			{
				SetState(state.BE_DISTRACTED);
			}
			break;
		}
	}

	private void SetState(state eState)
	{
		m_eCurrentState = eState;
		
		switch(m_eCurrentState)
		{
			case state.GO_TO_ATTRACTED_POS:
			{
				Vector3 vPosition;
				
				vPosition = m_oFuncRoomDistract.GetCharacterDistractPosition(m_oCharacter);
				
				GoTo(vPosition,(int)m_eCurrentState);
			}
			break;
			
			case state.BE_DISTRACTED:
			{

				CostumeManager.m_sCostumeManager.SetCostume(m_oCharacter,m_eCostumeType,CostumePart.COSTUME_ALL);

				m_oFuncRoomDistract.BeginAttract(m_oCharacter);

				// Duration in hours from m_fData1; on resume ResumeEndLoad writes the remaining
				// time there first, so the countdown continues instead of restarting.
				m_fDistractedTimeLeftInHour = m_oActionInfo.m_fData1;

				if (m_oCharacter is Victim)
				{
					(m_oCharacter as Victim).m_oVictimVital.m_bDistracted = true;
				}
				
				m_oCharacter.m_oCharacterDisplay.AddMissionTime();
				m_oCharacter.m_oCharacterDisplay.m_oTimeGUI.SetTime(m_fDistractedTimeLeftInHour);

				m_oCharacter.StartCoroutine(CountDown());
			}
			break;
			
			case state.DONE:
			{
				m_oFuncRoomDistract.EndAttract(m_oCharacter);

				StopTask();
			}
			break;
		}
	}

	IEnumerator CountDown()
	{
		// Leaves early if the state changes, for example to STOP on interrupt.
		while(m_eCurrentState == state.BE_DISTRACTED && m_fDistractedTimeLeftInHour > 0.0f)
		{
			m_fDistractedTimeLeftInHour -= DayNight.IngameSecondToHour(Time.deltaTime);

			m_oCharacter.m_oCharacterDisplay.AddMissionTime();
			m_oCharacter.m_oCharacterDisplay.m_oTimeGUI.SetTime(m_fDistractedTimeLeftInHour);

			yield return 0;
		}

		// An interrupted task has state STOP, so EndAttract is skipped and StopAttract runs in
		// OnTaskInterrupt instead.
		if(m_eCurrentState == state.BE_DISTRACTED)
		{
			SetState(state.DONE);
		}
	}
	
	public override bool IsTaskStoped()
	{
		return (m_eCurrentState == state.STOP);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);

		
		oData["m_fDistractedTimeLeftInHour"] = JToken.FromObject(m_fDistractedTimeLeftInHour);
		oData["m_oCurrentState"] = JToken.FromObject(m_eCurrentState);
		
		if(m_oObjectOnMapDsitracting != null)
		{
			oData["m_oObjectOnMapDsitracting"] = m_oObjectOnMapDsitracting.m_sUniqueID;
		}
		else
		{
			// Written in place of a unique ID when no object was chosen.
			oData["m_oObjectOnMapDsitracting"] = "_null_";
		}

		oData["m_eCostumeType"] = JToken.FromObject(m_eCostumeType);
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("m_fDistractedTimeLeftInHour",ref m_fDistractedTimeLeftInHour);
		oData.GetDataVerif("m_oCurrentState",ref m_eCurrentState);
		
		// Kept as a token here and turned into the object in ResolveRef.
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this,oData,"m_oObjectOnMapDsitracting");

		oData.GetDataVerif("m_eCostumeType",ref m_eCostumeType);
	}
	
	public override void ResolveRef()
	{
		base.ResolveRef();
		
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMap>(this,"m_oObjectOnMapDsitracting",ref m_oObjectOnMapDsitracting);
	}

	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();

		// An object that did not resolve leaves nothing to return to, so the task ends.
		if(m_oObjectOnMapDsitracting == null)
		{
			StopTask();
			return;
		}

		m_oFuncRoomDistract = m_oObjectOnMapDsitracting.GetComponentInChildren<iFuncAttract>();
		
		m_oFuncRoomDistract.SetCharacter(m_oCharacter);
		
		initPath(m_oCharacterMove, new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		if (m_eCurrentState == state.BE_DISTRACTED)
		{
			m_oActionInfo.m_fData1 = m_fDistractedTimeLeftInHour;
		}

		switch(m_eCurrentState)
		{
		case state.GO_TO_ATTRACTED_POS:
		{
			SetState(m_eCurrentState);
		}
			break;
			
		case state.BE_DISTRACTED:
		{
			SetState(m_eCurrentState);			
		}
			break;
			
		// DONE and STOP need no restart.
		default:
		{
			
		}
			break;
		}
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		// Set first so a running CountDown loop exits without calling SetState(DONE).
		m_eCurrentState = state.STOP;
		
		StopPath(m_oCharacterMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		if (m_oFuncRoomDistract != null)
		{
			m_oFuncRoomDistract.StopAttract(m_oCharacter);
		}

		if (CostumeManager.m_sCostumeManager != null)
		{
			CostumeManager.m_sCostumeManager.RemoveCostume(m_oCharacter);
		}

		if (m_oCharacter is Victim)
		{
			(m_oCharacter as Victim).m_oVictimVital.m_bDistracted = false;
		}

		m_oCharacter.m_oCharacterDisplay.RemoveMissionTime();
	}
}
