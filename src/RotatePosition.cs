/*
 * Keeps the object circling m_oCenterRotate in the XY plane at a fixed distance, with z following
 * the centre. The angle advances on a timed coroutine, not every frame, and either the transform
 * or a child rigidbody is moved.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RotatePosition : MonoBehaviour 
{
	public float m_fRotationSpeed = 50.0f;				// How quickly we rotate around the center,  also the direction.
	public float m_fDistanceFromCenter = 50.0f;
	public GameObject m_oCenterRotate = null;						// Object position that we will rotate around
	public float m_fcurrentAngle = 0f;
	
	public bool m_bUseRigidbody = false;
	private Rigidbody m_oRigidBody;

	public float m_fRotationUpdateDeltaTime = 0.05f;
	private void OnEnable()
	{
		m_oRigidBody = GetComponentInChildren<Rigidbody>();
		StartCoroutine(UpdatePosition());
	}
	
	IEnumerator UpdatePosition()
	{
		while (true)
		{
			if( m_oCenterRotate != null )
			{
				// Each step adds speed × interval degrees; at 50 and 0.05 that is 2.5 degrees
				// every 0.05 s, and a negative speed turns the other way.
				m_fcurrentAngle += m_fRotationSpeed * m_fRotationUpdateDeltaTime;
				
				Vector3 vPositionDecal = Vector3.zero;
				vPositionDecal.x = Mathf.Cos(m_fcurrentAngle * Mathf.Deg2Rad) * m_fDistanceFromCenter;
				vPositionDecal.y = Mathf.Sin(m_fcurrentAngle * Mathf.Deg2Rad) * m_fDistanceFromCenter;
				if( m_bUseRigidbody )
				{
					m_oRigidBody.MovePosition(vPositionDecal + m_oCenterRotate.transform.position);
				}
				else
				{
					this.transform.position = vPositionDecal + m_oCenterRotate.transform.position;
				}
			}
			yield return new WaitForSeconds(m_fRotationUpdateDeltaTime);
		}
	}
}
