/*
 * Makes a character leap at its power target during the power delay. One tween slides the
 * character's transform from the start point toward the target, and a second one raises and lowers
 * only the display body, so the arc is drawn on the body while the ground position stays on the
 * straight line. The base class picks the end point and calls StartMove, and both tween times are
 * saved during BEGIN_POWER and restored by ResumeMove after a load.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskOrderPowerAttackJump:TaskOrderPowerAttackMove
{
	SimpleTween<float> m_oMovingCaracter;
	SimpleTween<float> m_oJumpCharacter;

	const float F_JUMP_HEIGHT = 15;
	float m_fResumeTimeMove;
	float m_fResumeTimeJump;

	public TaskOrderPowerAttackJump( Character oCharacter,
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
		FXSystem.m_sFXSystem.StartFX( (int)FXSystem.FX_TYPE.e_FX_ATTACK_JUMP_TAKE_OFF, m_oCharacter.transform.position );

		InitMove();
	}

	void InitMove()
	{
		m_oMovingCaracter = new SimpleTween<float>( m_oCharacter, UpdatePosition, SimpleTweenType.EASE_OUT_CIRC, 0f, 1f, m_fDelay );
		m_oMovingCaracter.StartTween();
		
		// The height tween runs from 0 to F_JUMP_HEIGHT over half of m_fDelay and ping-pongs with
		// a count of 2, so with two legs of half m_fDelay each, the rise and the fall together
		// last as long as the ground move.
		m_oJumpCharacter = new SimpleTween<float>( m_oCharacter, UpdateAirJump, SimpleTweenType.EASE_OUT_CIRC, 0f, F_JUMP_HEIGHT, m_fDelay*0.5f );
		m_oJumpCharacter.SetLoop( LoopType.PING_PONG, 2 );
		m_oJumpCharacter.StartTween();
	}

	/*
	 Compute intermediate position for the curve movement
	*/
	void UpdatePosition(float fFactor)
	{
		if( m_bCantReachTarget )
		{
			m_oCharacter.transform.position = Vector3.Lerp( m_oStartJumpPosition, m_oTargetJumpPosition, fFactor );
		}
		else
		{
			m_oCharacter.transform.position = Vector3.Lerp( m_oStartJumpPosition, m_oPowerActionTarget.m_oCharacterTargeted.transform.position, fFactor );
		}
	}

	/*
	 Compute intermediate position for the jump
	*/
	void UpdateAirJump(float fFactor)
	{
		// The height is added to the body offset saved before the move rather than to the current
		// offset, so each step sets an absolute height and the body lands back on the saved
		// offset.
		m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition + new Vector3( 0, fFactor, 0 );
	}

	
	public override void AddData(JObject oData)
	{
		base.AddData( oData );
		if( m_ePowerState == PowerState.BEGIN_POWER )
		{
			oData["m_oMovingCaracter"] = JToken.FromObject( m_oMovingCaracter.GetCurrenTime() );
			oData["m_oJumpCharacter"] = JToken.FromObject( m_oJumpCharacter.GetCurrenTime() );
		}
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData( oData );
		if( m_ePowerState == PowerState.BEGIN_POWER )
		{
			oData.GetDataVerif( "m_oMovingCaracter", ref m_fResumeTimeMove );
			oData.GetDataVerif( "m_oJumpCharacter", ref m_fResumeTimeJump );
		}
	}

	public override void ResumeMove()
	{
		base.ResumeMove();

		InitMove();

		m_oMovingCaracter.RestoreTime( m_fResumeTimeMove );
		m_oJumpCharacter.RestoreTime( m_fResumeTimeJump );
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
		if( m_oMovingCaracter != null )
		{
			m_oMovingCaracter.StopTween();
		}
		if( m_oJumpCharacter != null )
		{
			m_oJumpCharacter.StopTween();
		}
		m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition = m_oSaveCharacterDisplayPosition;
	}
}
