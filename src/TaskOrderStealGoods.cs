/*
 * Drives a character to steal a movable map object: walk to it, grab it, walk to a randomly chosen
 * road entry and leave the map, which deactivates both the character and the object. Each path
 * request passes the current state as its id, and arrivals advance the state machine through
 * SetState. The object is reserved at full capacity while the task runs and released on interrupt.
 * The state, the exit cell and the object's unique id are saved, and the object reference is
 * resolved after a load.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskOrderStealGoods : TaskOrder
{
	FollowPathMove m_oFollowPathMove;

	protected enum State
	{
		STOP = 0,
		GET_GOODS,
		GRAB_GOODS,
		ESCAPE_MAP,
		ESCAPE_MAP_DONE,
	}
	
	protected State m_eState;
	
	ObjectOnMapMoving m_oObjectToSteal;
	
	IntVector2 m_oEmptyMapBorder;
	
	public TaskOrderStealGoods( Character oCharacter ) :
	base( oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;
	}

	public override void StartTask()
	{
		base.StartTask();

		initPath( m_oFollowPathMove, CallbackArrived, DefaultCantReach );

		Error.Assert( m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMoving != null );

		m_oObjectToSteal = m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapMoving;
		
		// An object that is already reserved is left alone, and the task stops at once.
		if (m_oObjectToSteal.IsReserveForTask() )
		{
			m_oObjectToSteal = null;
			StopTask();
		}
		else
		{

			Init();
			SetState( State.GET_GOODS );
		}
	}

	public void Init()
	{
		m_oObjectToSteal.ReserveForTask( m_oObjectToSteal.MaxReserveForTask() );
	}
	
	public void CallbackArrived( int iGoToId )
	{
		State eArriveState = (State)iGoToId;

		// Arrivals whose id does not match the current state are ignored, so a path started for an
		// earlier state cannot advance the machine.
		if( eArriveState == m_eState )
		{
			switch( eArriveState )
			{
			case State.GET_GOODS:
				SetState( State.GRAB_GOODS );
				break;
			case State.ESCAPE_MAP:
				SetState( State.ESCAPE_MAP_DONE );
				break;
			}
		}
	}

	protected void SetState( State eState )
	{
		m_eState = eState;
		
		switch( m_eState )
		{
		case State.GET_GOODS:
			if( m_oObjectToSteal.CanBeGrabbed() )
			{
				GoTo( m_oObjectToSteal.transform.position, (int)m_eState );
			}
			else
			{
				StopTask();
			}
			break;
		case State.GRAB_GOODS:
			// Checked again on arrival, since the object may no longer be grabbable or active by
			// the time the character gets there.
			if( m_oObjectToSteal.CanBeGrabbed() && m_oObjectToSteal.gameObject.activeInHierarchy )
			{
				m_oCharacter.GrabObject( m_oObjectToSteal );
				SetState( State.ESCAPE_MAP );
			}
			else
			{
				StopTask();
			}
			break;
		case State.ESCAPE_MAP:
			// Random.Range with integer bounds excludes the upper bound, so any entry in the list
			// can be chosen; the list must not be empty.
			m_oEmptyMapBorder = GridMap.m_sGridMap.GetGridPositionFromWorldPos( GridMap.m_sGridMap.m_oRoadEnterPosition[ Random.Range(0, GridMap.m_sGridMap.m_oRoadEnterPosition.Count) ] );
			GoTo( GridMap.m_sGridMap.GetCenterCell(m_oEmptyMapBorder), (int)m_eState );
			break;
		case State.ESCAPE_MAP_DONE:
			m_oCharacter.ReleaseGrabbedObject( m_oObjectToSteal );
			m_oCharacter.gameObject.SetActive(false);
			m_oObjectToSteal.gameObject.SetActive( false );
			StopTask();
			break;
		}
	}
	
	public override bool IsTaskStoped()
	{
		return m_eState == State.ESCAPE_MAP_DONE || m_eState == State.STOP;
	}

	public override void AddData(JObject oData)
	{
		base.AddData( oData );
		
		oData["eState"] = JToken.FromObject( m_eState );
		oData["m_oEmptyMapBorder"] = JToken.FromObject( m_oEmptyMapBorder );
		
		if( m_oObjectToSteal != null )
		{
			oData["m_oObjectToSteal"] = m_oObjectToSteal.m_sUniqueID;
		}
		else
		{
			// Sentinel written when there is no object, so the key is always present.
			oData["m_oObjectToSteal"] = "_null_";
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData( oData );
		
		oData.GetDataVerif( "eState", ref m_eState );
		oData.GetDataVerif( "m_oEmptyMapBorder", ref m_oEmptyMapBorder );
		
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp( this, oData, "m_oObjectToSteal"	);
	}
	
	public override void ResolveRef()
	{
		base.ResolveRef();
		
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapMoving>( this, "m_oObjectToSteal", ref m_oObjectToSteal );
	}
	
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();
		
		initPath( m_oFollowPathMove, CallbackArrived, DefaultCantReach );

		Init();
		
		switch( m_eState )
		{
		case State.GET_GOODS:
			SetState( m_eState );
			break;
		case State.ESCAPE_MAP:
			// Reuses the saved exit cell instead of picking a new random one.
			GoTo( GridMap.m_sGridMap.GetCenterCell( m_oEmptyMapBorder ), (int)m_eState );
			break;
		default:
			break;
		}
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		StopPath( m_oFollowPathMove, CallbackArrived, DefaultCantReach );
		
		if( m_oObjectToSteal != null && m_oObjectToSteal.gameObject.activeInHierarchy )
		{
			m_oObjectToSteal.ReleaseForTask( m_oObjectToSteal.MaxReserveForTask() );
			
			// The object is held only while escaping, so only then is it dropped.
			if ( m_eState == State.ESCAPE_MAP )
			{
				m_oCharacter.ReleaseGrabbedObject( m_oObjectToSteal );
			}
		}
		
		m_eState = State.STOP;
	}

	public override bool IsTaskActive()
	{
		return base.IsTaskActive();
	}

}
