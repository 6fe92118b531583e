/*
 * Moves the object back and forth between its local position and that position plus m_vDecal by
 * feeding a 0-to-1 SimpleTween into UpdateMove, which keeps z unchanged.
 */
using UnityEngine;

public class FlyingUpDown : MonoBehaviour
{
	public float m_fDuration = 1.0f;
	public Vector3 m_vDecal;

	public bool m_bDecalToOrigin = false;

	public SimpleTweenType m_oMoveType;

	public int iNbLoop = 1;

	private Vector3 m_vPositionOrigin;
	private SimpleTween<float> m_oMoveAnimate;
	public LoopType m_eLoopType;

	void OnEnable()
	{
		// A tween left running from an earlier enable is stopped, so two tweens never write the
		// same transform.
		if( m_oMoveAnimate != null && !m_oMoveAnimate.IsStoped() )
		{
			m_oMoveAnimate.StopTween();
		}
		
		m_vPositionOrigin = transform.localPosition; 
		m_oMoveAnimate = new SimpleTween<float>( this, UpdateMove, m_oMoveType, 0f, 1f, m_fDuration );
		if( iNbLoop != 1 )
		{
			m_oMoveAnimate.SetLoop( m_eLoopType,  iNbLoop );
		}
		m_oMoveAnimate.StartTween();
		
		if( m_bDecalToOrigin )
		{
			transform.localPosition = m_vPositionOrigin + m_vDecal;
		}
	}

	void UpdateMove( float fNewValue )
	{
		if( m_bDecalToOrigin )
		{
			// This mapping is reversed: at value 0 the object sits at origin + m_vDecal, and at
			// value 1 it is back at the origin.
			Vector3 vNew = m_vPositionOrigin + m_vDecal * (1f - fNewValue) ;
			vNew.z = transform.localPosition.z;
			transform.localPosition = vNew;
		}
		else
		{
			Vector3 vNew = m_vPositionOrigin + m_vDecal * fNewValue ;
			vNew.z = transform.localPosition.z;
			transform.localPosition = vNew;
		}
	}

	void OnDisable()
	{
		if( m_oMoveAnimate != null && !m_oMoveAnimate.IsStoped() )
		{
			transform.localPosition = m_vPositionOrigin;
		}
	}
}
