/*
 * Walks a character to a movable object, reserves one unit of it, and on arrival takes that unit
 * through a CraftList and equips its equipment component. State values double as GoTo IDs, and
 * CallbackArrived acts only when the returned ID matches the current state. m_bReserved records
 * whether the one-unit reservation is held, so it is released once, either on arrival or in
 * OnTaskInterrupt. Only the state and the object's unique ID are saved; ResumeEndLoad re-enters
 * GET_EQUIPEMENT, which reserves again.
 */
using Newtonsoft.Json.Linq;

using UnityEngine;

public class TaskOrderEquipe : TaskOrder
{
	protected enum State			{	STOP						=  0,
		GET_EQUIPEMENT			=  1,
		EQUIPE					=  2,
		DONE						=  3,
	}
	
	FollowPathMove				m_oFollowPathMove;
	
	protected State							m_eState;
	
	private ObjectOnMapFuncEquipement		m_oEquipement;
	private ObjectOnMapMoving				m_oObjectMoving;
	/// <summary>
	/// Not saved; set again when GET_EQUIPEMENT reserves after a load.
	/// </summary>
	bool						m_bReserved;

	public TaskOrderEquipe(Character oCharacter) : base(oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;

		SetOrderTargetType(ActionTargetType.ON_EQUIPEMENT);
	}
	
	public override void StartTask()
	{
		base.StartTask();
		
		initPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		// The target must be an ObjectOnMapMoving for the cast below.
		Error.Assert(m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMoving != null);
		
		m_oObjectMoving = m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMoving;
		m_oEquipement = m_oActionInfo.m_oActionTarget.m_oObjectOnMap.GetComponent<ObjectOnMapFuncEquipement>();

		if(m_oObjectMoving.CanBeEquiped() == false)
		{
			m_oObjectMoving = null;
			StopTask();
		}
		else
		{
			SetState(State.GET_EQUIPEMENT);
		}
	}
	
	public void CallbackArrived(int iGoToId)
	{
		State ePathFinee = (State)iGoToId;
		
		if (ePathFinee == m_eState)
		{
			switch (ePathFinee) 
			{
			case State.GET_EQUIPEMENT:
				{
					SetState(State.EQUIPE);
				}
				break;
			}
		}
	}
	
	protected void SetState(State eState)
	{
		m_eState = eState;
		
		switch(m_eState)
		{
		case State.GET_EQUIPEMENT:
			{
				// Checked again here because ResumeEndLoad enters this state without StartTask's
				// check.
				if (m_oObjectMoving.CanBeEquiped() == true)
				{
					m_oObjectMoving.ReserveForTask(1);
					m_bReserved = true;

					GoTo(m_oObjectMoving.transform.position,(int)m_eState);
				}
				else
				{
					StopTask();
				}
			}
			break;
			
		case State.EQUIPE:
			{

				// An object no longer active in the scene cannot be taken, so the task stops.
				if (m_oObjectMoving.gameObject.activeInHierarchy == true)
				{
					if(m_bReserved == true)
					{
						// Released before taking the unit, and the flag cleared so OnTaskInterrupt
						// does not release it a second time.
						m_oObjectMoving.ReleaseForTask(1);
						m_bReserved = false;
					}

					// A list for one unit of the object's type; TakeFrom returns the taken object,
					// whose equipment component is equipped.
					CraftList oCraftList = new CraftList(m_oObjectMoving.GetObjectOnMapType(),1);

					ObjectOnMapMoving oCraftObject = oCraftList.TakeFrom(m_oObjectMoving,1);

					m_oCharacter.m_oCharacterEquipementSlots.Equipe(oCraftObject.GetComponent<ObjectOnMapFuncEquipement>());

					SetState(State.DONE);
				}
				else
				{
					StopTask();
				}
			}
			break;
			
		case State.DONE:
			{
				StopTask();
			}
			break;
		}
	}
	
	public override bool IsTaskStoped()
	{
		return ((m_eState == State.DONE) || (m_eState == State.STOP));
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		oData["eState"] = JToken.FromObject(m_eState);

		if(m_oObjectMoving != null)
		{
			oData["m_oObjectMoving"] = m_oObjectMoving.m_sUniqueID;
		}
		else
		{
			oData["m_oObjectMoving"] = "_null_";
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("eState",ref m_eState);
		
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this,oData,"m_oObjectMoving");
	}
	
	public override void ResolveRef()
	{
		base.ResolveRef();
		
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapMoving>(this,"m_oObjectMoving",ref m_oObjectMoving);
	}
	
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();
		
		initPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));
		
		// Only GET_EQUIPEMENT is resumed; other saved states leave the task as it is.
		switch(m_eState)
		{
		case State.GET_EQUIPEMENT:
			{
				SetState(m_eState);	
			}
			break;
		}
	}
	
	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		
		StopPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		// Frees the unit only while a reservation is held.
		if(m_bReserved == true && m_oObjectMoving != null)
		{
			m_oObjectMoving.ReleaseForTask(1);
		}
		
		m_eState = State.STOP;
	}

	public override bool IsTaskActive()
	{
		return base.IsTaskActive();
	}
}
