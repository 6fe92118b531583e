/*
 * Moves a character in a straight line toward its power target during the power delay, easing in
 * so the move starts slow and speeds up. The base class works out the start point, any capped end
 * point and the saved body offset, then calls StartMove, whose tween drives UpdatePosition from 0
 * to 1 over m_fDelay. The tween time is saved during BEGIN_POWER and restored after a load through
 * ResumeMove.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskOrderPowerAttackGlide : TaskOrderPowerAttackMove
{
	SimpleTween<float> m_oMovingCaracter;

	const float F_JUMP_HEIGHT = 15;

	float m_fResumeTimeGlide;

	public TaskOrderPowerAttackGlide( Character oCharacter,
												LayerMask oLayerMaskSolid,
												float fDelay,
												float fCoolDown,
												EffectOn oEffectOn,
												float fPowerRange,
												string sPowerName ) :
	base( oCharacter, oLayerMaskSolid, fDelay, fCoolDown, oEffectOn, fPowerRange, sPowerName )
	{
	}

	public override void StartMove()
	{
		m_oMovingCaracter = new SimpleTween<float>( m_oCharacter, UpdatePosition, SimpleTweenType.EASE_IN_CIRC, 0f, 1f, m_fDelay );
		m_oMovingCaracter.StartTween();
	}

	/*
	 Compute intermediate position for the curve movement
	*/
	void UpdatePosition(float fFactor)
	{
		// When the target is blocked or out of range the end point is fixed; otherwise the
		// target's current position is read on each step, so the move follows a target that walks
		// away.
		if ( m_bCantReachTarget )
		{
			m_oCharacter.transform.position = Vector3.Lerp( m_oStartJumpPosition, m_oTargetJumpPosition, fFactor );
		}
		else
		{
			m_oCharacter.transform.position = Vector3.Lerp( m_oStartJumpPosition, m_oPowerActionTarget.m_oCharacterTargeted.transform.position, fFactor );
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData( oData );
		if( m_ePowerState == PowerState.BEGIN_POWER )
		{
			oData["m_oMovingCaracter"] = JToken.FromObject( m_oMovingCaracter.GetCurrenTime() );
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData( oData );
		if( m_ePowerState == PowerState.BEGIN_POWER )
		{
			oData.GetDataVerif( "m_oMovingCaracter", ref m_fResumeTimeGlide );
		}

	}

	public override void ResumeMove()
	{
		base.ResumeMove();

		m_oMovingCaracter.RestoreTime( m_fResumeTimeGlide );
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();

		if( m_oMovingCaracter != null )
		{
			m_oMovingCaracter.StopTween();
		}
		m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition;
	}
}
