/*
 * Psychic-typed power that applies its effect directly to the target when the power fires, with no
 * movement or projectile; the range is passed to the base.
 */
using UnityEngine;

public class TaskOrderPowerDistance : TaskOrderPower
{
	public TaskOrderPowerDistance ( Character oCharacter,
										LayerMask oLayerMaskSolid,
										float fDelay,
										float fCoolDown,
										float fMaxDistance,
										string sPowerName,
										EffectOn oEffectOn ) :
	base( oEffectOn, oCharacter, oLayerMaskSolid, fDelay, fCoolDown, fMaxDistance, sPowerName )
	{
		m_oEffectOnTarget = oEffectOn;
		GetEffectOnTarget().SetAttackType( AttackType.PSYCH );
	}

	public override void DoPower()
	{
		base.DoPower();
		
		ApplyEffect();
	}
}
