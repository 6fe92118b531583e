/*
 * Walks a character to the action target's position and, on arrival, calls the virtual
 * OnDestination hook and stops, so subclasses add arrival behaviour by overriding that hook. The
 * state is saved; ResumeEndLoad re-enters it, so GOT_TO_POSITION issues GoTo again, ON_POSITION
 * runs the hook and stops, and STOP does nothing.
 */
using Newtonsoft.Json.Linq;

using UnityEngine;

public class TaskOrderGoTo: TaskOrder
{
	protected enum GoToState		       { STOP		= 0,
									 GOT_TO_POSITION		= 1,
									 ON_POSITION			= 2
	}

	protected GoToState				m_eGoToState;
	protected FollowPathMove 		m_oFollowPathMove;

	public TaskOrderGoTo(Character oCharacter) : base(oCharacter)
	{
		m_oFollowPathMove = oCharacter.m_oCharacterMove;
	}

	public override string GetTaskTitle()
	{
		return ScriptLocalization.MONSTER_GOTO;
	}

	public override void StartTask()
	{
		base.StartTask();

		initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		SetState(GoToState.GOT_TO_POSITION);
	}

	public void CallbackArrived(int iGoToId)
	{
		GoToState eGoToState = (GoToState)iGoToId;
		
		// Only arrival from GOT_TO_POSITION moves the task on.
		switch (eGoToState) 
		{
		case GoToState.GOT_TO_POSITION:
			{
				SetState(GoToState.ON_POSITION);
			}
			break;
		}
	}

	private void SetState(GoToState eGoToState)
	{
		m_eGoToState = eGoToState;

		switch(m_eGoToState)
		{
		case GoToState.GOT_TO_POSITION:
		{
			GoTo(m_oActionInfo.m_oActionTarget.m_vTargetPosition,(int)GoToState.GOT_TO_POSITION);
		}
			break;
			
		case GoToState.ON_POSITION:
			{
				// Runs before StopTask, while the state is still ON_POSITION.
				OnDestination();

				StopTask();
			}
			break;
		}
	}

	/// <summary>
	/// Empty hook for subclasses, called once on arrival.
	/// </summary>
	public virtual void OnDestination()
	{

	}

	public override bool IsTaskStoped()
	{
		return (m_eGoToState == GoToState.STOP);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		
		oData["m_eGoToState"] = JToken.FromObject(m_eGoToState);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);

		oData.GetDataVerif("m_eGoToState",ref m_eGoToState);
	}

	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();

		initPath(m_oFollowPathMove, new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));
		
		SetState(m_eGoToState);
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		StopPath(m_oFollowPathMove,new FollowPathMove.CallbackArrived (CallbackArrived),new PathfindingMove.CantReachEndPointCallBack(DefaultCantReach));

		m_eGoToState = GoToState.STOP;
	}
}
