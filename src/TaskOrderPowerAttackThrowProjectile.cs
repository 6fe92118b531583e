/*
 * Fires a pooled projectile at a character, an object on the map or a ground position when the
 * power goes off. The constructor marks the effect as a ranged attack. Optional setters configure
 * an explosion range, an explosion FX index and a countdown, which ThrowProjectile copies onto the
 * projectile when its component is of the matching explode type. GetEffectZoneType extends the
 * base description with these explosion values.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class TaskOrderPowerAttackThrowProjectile : TaskOrderPower
{
	protected float m_fSpeed;
	protected bool m_bProjectileStopOnPosTarget;
	protected int m_iProjectilExplodeIndex;
	public float m_fExplosionEffectRange;
	/// <summary>
	/// -1 means no FX was set, so the projectile keeps its own FX index.
	/// </summary>
	protected int m_iExplosionFX = -1;
	public float m_fExplosionCountDown;
	protected bool m_bProjectilFriendlyFire;

	/// <summary>
	/// Added to the target distance when the projectile stops at the target, so it reaches a little
	/// past the aim point.
	/// </summary>
	const float F_MARGIN_DISTANCE = 2.0f;

	public TaskOrderPowerAttackThrowProjectile( Character oCharacter,
													int iProjectileIndex,
													LayerMask oLayerMaskSolid,
													float fDelay,
													float fCoolDown,
													float fMaxDistance,
													float fSpeed,
													bool bProjectileStopOnPosTarget,
													string sPowerName,
													EffectOn oEffectOn,
													bool bFriendlyFire = false) :
	base( oEffectOn, oCharacter, oLayerMaskSolid, fDelay, fCoolDown, fMaxDistance, sPowerName )
	{
		m_iProjectilExplodeIndex = iProjectileIndex;
		m_fSpeed = fSpeed;
		m_bProjectileStopOnPosTarget = bProjectileStopOnPosTarget;
		GetEffectOnTarget().SetAttackType( AttackType.RANGE );
		m_bProjectilFriendlyFire = bFriendlyFire;
	}

	public void SetExplosionRange( float fRange )
	{
		m_fExplosionEffectRange = fRange;
	}

	public float GetExplosionRange()
	{
		return m_fExplosionEffectRange;
	}

	public void SetExplosionFx( int iFx )
	{
		m_iExplosionFX = iFx;
	}

	public int GetExplosionFX()
	{
		return m_iExplosionFX;
	}

	public void SetExplosionCountDown( float fCountDown )
	{
		m_fExplosionCountDown = fCountDown;
	}

	public override string GetEffectZoneType()
	{
		System.Text.StringBuilder builder = new System.Text.StringBuilder();
		builder.Append( base.GetEffectZoneType() );
		
		if( m_fExplosionEffectRange > 0 )
		{
			// The range is truncated to a whole number for display, e.g. 3.7 shows as 3.
			builder.AppendFormat(" {0} {1}\n", ScriptLocalization.POWER_AREA_RANGE, ((int)m_fExplosionEffectRange).ToString() );
		}
		if( m_fExplosionCountDown > 0 )
		{
			builder.AppendFormat( ScriptLocalization.POWER_COUNT_DOWN.Replace( "[TIME]", m_fExplosionCountDown.ToString() ) );
		}

		return builder.ToString();
	}

	public override void DoPower()
	{
		base.DoPower();
		
		// No scatter: the projectile goes straight at the target.
		ThrowProjectile( 0f );
	}

	public virtual void ThrowProjectile( float fRandomizeTargetPosition )
	{
		Vector3 oRandomize = Vector3.zero;
		if( fRandomizeTargetPosition > 0f )
		{
			// Scatter is on x and y only, each uniform in [-r, r], and z stays 0; with r = 1.5
			// each offset falls between -1.5 and 1.5.
			oRandomize = new Vector3 ( Random.value * ( 2f * fRandomizeTargetPosition ) - fRandomizeTargetPosition, Random.value * ( 2f * fRandomizeTargetPosition ) - fRandomizeTargetPosition );
		}

		Projectile oPro = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject( m_iProjectilExplodeIndex).GetComponent<Projectile>();
		if ( oPro is ProjectileExplode )
		{
			(oPro as ProjectileExplode).SetEffectArea( m_fExplosionEffectRange );
			if( m_iExplosionFX >= 0 )
			{
				(oPro as ProjectileExplode).m_iFXindex = m_iExplosionFX;
			}
		}
		if ( oPro is ProjectileExplodeCountDown )
		{
			(oPro as ProjectileExplodeCountDown).m_fDurationBeforeExplode = m_fExplosionCountDown;
		}

		// Targets are tried in the order character, map object, ground position, and only the
		// first one set is used; if none is set, nothing is thrown.
		if( m_oActionInfo.m_oActionTarget.m_oCharacterTargeted != null )
		{
			Vector3 oDir = m_oActionInfo.m_oActionTarget.m_oCharacterTargeted.transform.position + oRandomize - m_oCharacter.transform.position ;
			float newRange = m_fPowerRange;
			if( m_bProjectileStopOnPosTarget )
			{
				// Example: range 20 and a target 7 units away give 9; a target 25 units away keeps
				// 20.
				newRange = Mathf.Min( m_fPowerRange, Vector3.Magnitude( oDir )+F_MARGIN_DISTANCE );
			}
			oPro.Throw ( m_oCharacter.gameObject, m_oCharacter.transform.position, oDir, newRange, m_fSpeed, m_oEffectOnTarget, m_bProjectilFriendlyFire );
		}
		else if( m_oActionInfo.m_oActionTarget.m_oObjectOnMap != null )
		{
			Vector3 oDir = m_oActionInfo.m_oActionTarget.m_oObjectOnMap.GetCenterWorldPos() + oRandomize - m_oCharacter.transform.position;
			float newRange = m_fPowerRange;
			if( m_bProjectileStopOnPosTarget )
			{
				newRange = Mathf.Min( m_fPowerRange, Vector3.Magnitude( oDir )+F_MARGIN_DISTANCE );
			}
			oPro.Throw ( m_oCharacter.gameObject, m_oCharacter.transform.position, oDir, newRange, m_fSpeed, m_oEffectOnTarget, m_bProjectilFriendlyFire );
		}
		else if( m_oActionInfo.m_oActionTarget.m_bTargetPosition )
		{
			float newRange = m_fPowerRange;
			if( m_bProjectileStopOnPosTarget )
			{
				// Here the distance is measured without the scatter offset, while the direction
				// passed below includes it.
				newRange = Mathf.Min( m_fPowerRange, Vector3.Magnitude( m_oActionInfo.m_oActionTarget.m_vTargetPosition - m_oCharacter.transform.position )+F_MARGIN_DISTANCE );
			}
			oPro.Throw ( m_oCharacter.gameObject, m_oCharacter.transform.position, m_oActionInfo.m_oActionTarget.m_vTargetPosition + oRandomize - m_oCharacter.transform.position, newRange, m_fSpeed, m_oEffectOnTarget, m_bProjectilFriendlyFire );
		}
	}
}
