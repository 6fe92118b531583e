/*
 * Walks a monster to a healing pad, holds the pad through its m_bReserved flag, registers the
 * monster as patient and waits until the pad reports it healed. StartTask stops at once if the pad
 * is already reserved; otherwise reservation lasts until OnTaskInterrupt clears it and removes the
 * patient. CallbackArrived acts only when the returned ID matches the current state, so an arrival
 * from an earlier path is ignored. The pad is saved by unique ID and resolved on load, and
 * ResumeEndLoad reserves it again before re-entering the saved state.
 */
using System.Collections;

using Newtonsoft.Json.Linq;

public class TaskOrderBeHealPatient : TaskOrder
{
	private enum State				{	STOP						=  0,
										GO_TO_HEALING				=  1,
										HEALING						=  2,
										DONE						=  3,
	}

	FollowPathMove				m_oFollowPathMove;
	
	State						m_eState;
	
	ObjectOnMapHealing			m_oHealingPad;

	/// <summary>
	/// Character cast to Monster; passed as the patient in every pad call.
	/// </summary>
	Monster						m_oMonster;
	
	public TaskOrderBeHealPatient(Character oCharacter) : base(oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;

		m_oMonster = oCharacter as Monster;

		SetOrderTargetType(ActionTargetType.ON_INTERACT_MACHINE);
	}
	
	public override void StartTask()
	{
		base.StartTask();

		initPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		m_oHealingPad = m_oActionInfo.m_oActionTarget.m_oObjectOnMap as ObjectOnMapHealing;

		// Already reserved means another task holds it, so this one gives up without touching the
		// flag.
		if(m_oHealingPad.m_bReserved)
		{
			m_oHealingPad = null;

			StopTask();
		}
		else
		{
			m_oHealingPad.m_bReserved = true;

			SetState(State.GO_TO_HEALING);
		}
	}

	public void CallbackArrived(int iGoToId)
	{
		State ePathFinee = (State)iGoToId;
		
		if (ePathFinee == m_eState)
		{
			switch (m_eState) 
			{
				case State.GO_TO_HEALING:
				{
					SetState(State.HEALING);
				}
				break;
			}
		}
	}
	
	private void SetState(State eState)
	{
		m_eState = eState;

		switch(m_eState)
		{
			case State.GO_TO_HEALING:
			{
				GoTo(m_oHealingPad.GetPatientPosition(),(int)m_eState);

			}
			break;

			case State.HEALING:
			{
				m_oMonster.StartCoroutine(Healing());
			}
			break;

			case State.DONE:
			{
				StopTask();
			}
			break;
		}
	}

	IEnumerator Healing()
	{
		m_oHealingPad.SetPatient(m_oMonster);

		// Waits until the pad reports healing done, the monster is no longer its patient, or the
		// state changes.
		while ((m_eState == State.HEALING) && (m_oHealingPad.IsPatientHealed() != true) && (m_oHealingPad.HasPatient(m_oMonster)))
		{
			yield return 0;
		}

		// DONE only while still the patient in HEALING; a removed patient ends through StopTask
		// unless already stopped.
		if ((m_eState == State.HEALING) && (m_oHealingPad.HasPatient(m_oMonster)))
		{
			SetState(State.DONE);
		}
		else
		if (IsTaskStoped() != true)
		{
			StopTask();
		}
	}

	public override bool IsTaskStoped()
	{
		// DONE counts as stopped, as does STOP.
		return ((m_eState == State.DONE) || (m_eState == State.STOP));
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
	
		oData["m_eState"] = JToken.FromObject(m_eState);

		if(m_oHealingPad != null)
		{
			oData["m_oHealingPad"] = m_oHealingPad.m_sUniqueID;
		}
		else
		{
			oData["m_oHealingPad"] = "_null_";
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		
		oData.GetDataVerif("m_eState",ref m_eState);
		
		ObjectOnMap.m_sObjectOnMapResolve.ReadRefTokenTemp(this,oData,"m_oHealingPad");
	}
	
	public override void ResolveRef()
	{
		base.ResolveRef();
		
		ObjectOnMap.m_sObjectOnMapResolve.ResolveOnObject<ObjectOnMapHealing>(this,"m_oHealingPad",ref m_oHealingPad);
	}

	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();
		
		initPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		if(m_oHealingPad == null)
		{
			if(IsTaskStoped() != true)
			{
				StopTask();
			}
			return;
		}

		// Reserved again on load before re-entering the state; HEALING restarts the coroutine,
		// which sets the patient again.
		m_oHealingPad.m_bReserved = true;

		SetState(m_eState);
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		StopPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		// Frees the held pad on every interrupt, including normal completion through StopTask.
		if(m_oHealingPad != null)
		{
			m_oHealingPad.m_bReserved = false;

			if(m_oHealingPad.HasPatient(m_oMonster))
			{
				m_oHealingPad.RemovePatient();
			}
		}

		m_eState = State.STOP;
	}
}
