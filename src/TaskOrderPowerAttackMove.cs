/*
 * Shared base for melee powers that carry the attacker to its target during the power delay. When
 * the delay starts, it records where the character and its display body stand, decides by raycast
 * and range whether the target can be reached, and hands off to the subclass's StartMove. The
 * effect is applied at DoPower only if the target was reachable. The reach flag and positions are
 * saved, so a load during BEGIN_POWER can rebuild the move.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public abstract class TaskOrderPowerAttackMove : TaskOrderPower
{
	protected Vector3 m_oStartJumpPosition;
	protected Vector3 m_oTargetJumpPosition;
	protected Vector3 m_oSaveCharacterDisplayPosition;
	protected bool m_bCantReachTarget;

	public abstract void StartMove();

	public TaskOrderPowerAttackMove( Character oCharacter,
												LayerMask oLayerMaskSolid,
												float fDelay,
												float fCoolDown,
												EffectOn oEffectOn,
												float fPowerRange,
												string sPowerName ) :
	base( oEffectOn, oCharacter, oLayerMaskSolid, fDelay, fCoolDown, fPowerRange, sPowerName)
	{
		GetEffectOnTarget().SetAttackType( AttackType.MELEE );
	}

	public override void DoDuringDelay()
	{
		base.DoDuringDelay();

		m_bCantReachTarget = false;

		m_oStartJumpPosition = m_oCharacter.transform.position;
		m_bCantReachTarget = false;
		m_oSaveCharacterDisplayPosition = m_oCharacter.m_oCharacterDisplay.m_oBody.transform.localPosition;

		GoTargetMove();
	}
	
	private void GoTargetMove()
	{
		Vector3 oDir = m_oPowerActionTarget.m_oCharacterTargeted.transform.position - m_oCharacter.transform.position;
		float fDistance = Vector3.Magnitude( oDir );
		RaycastHit oHit;
		Ray oRay = new Ray( m_oCharacter.transform.position, oDir );
		
		
		//if have a wall
		if( Physics.Raycast( oRay, out oHit, Mathf.Min( fDistance, m_fPowerRange ), m_oLayerMaskSolid.value ) )
		{
			m_bCantReachTarget = true;
			
			m_oTargetJumpPosition = oHit.point;
		}
		//if target too far
		else if( fDistance > m_fPowerRange )
		{
			m_bCantReachTarget = true;
			
			// Example: target 12 units away, range 8, no wall: the end point is 8 units along the
			// direction, and DoPower applies no effect.
			m_oTargetJumpPosition = m_oCharacter.transform.position + oDir.normalized * m_fPowerRange;
		}
		else
		{
			m_bCantReachTarget = false;
		}
		
		StartMove();
	}

	public override void DoPower()
	{
		base.DoPower();

		if( !m_bCantReachTarget )
		{
			ApplyEffect();
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData( oData );
		
		oData["m_bCantReachTarget"] = JToken.FromObject( m_bCantReachTarget );
		
		oData["m_oStartJumpPosition"] = JToken.FromObject( m_oStartJumpPosition );
		oData["m_oTargetJumpPosition"] = JToken.FromObject( m_oTargetJumpPosition );
		oData["m_oSaveCharacterDisplayPosition"] = JToken.FromObject( m_oSaveCharacterDisplayPosition );
	}
	
	public override void GetData(JObject oData)
	{
		base.GetData( oData );
		
		oData.GetDataVerif( "m_bCantReachTarget", ref m_bCantReachTarget );
		
		
		oData.GetDataVerif( "m_oStartJumpPosition", ref m_oStartJumpPosition );
		oData.GetDataVerif( "m_oTargetJumpPosition", ref m_oTargetJumpPosition );
		oData.GetDataVerif( "m_oSaveCharacterDisplayPosition", ref m_oSaveCharacterDisplayPosition );
	}
	
	public override void ResumeEndLoad()
	{
		base.ResumeEndLoad();

		if( m_ePowerState == PowerState.BEGIN_POWER )
		{
			StartMove();
			ResumeMove();
		}
	}

	public virtual void ResumeMove()
	{
	}

	public override void OnTaskInterrupt()
	{
		base.OnTaskInterrupt();
	}
}
