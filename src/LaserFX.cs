/*
 * Draws a laser as two line renderers, an outer beam and an inner core, between two points, then
 * fades their width and alpha from full to zero over m_fLaserDuration. StartLaserFx sets the shape
 * and starts the fade; a Follow method started alongside it keeps the endpoints on moving objects
 * for the same duration.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LaserFX : MonoBehaviour {
	public Color m_vLaserColor;
	public Color m_vLaserColorInside;
	public LineRenderer m_oLineRenderLaser;
	public LineRenderer m_oLineRenderInsideLaser;
	public float m_fLaserDuration = 1.0f;
	public float m_fLaserSize = 10.0f;
	public float m_fLaserInsideSize = 5.0f;
	GameObject m_oOrigin;
	GameObject m_oTarget;
	Vector3 m_vCenterToImpact;
	
	public void StartLaserFx(Vector3 oStart , Vector3 vEnd)
	{
		// Tween runs linearly from 1 down to 0; each value scales width and becomes alpha.
		SimpleTween<float> oLaserAnim = new SimpleTween<float>(this, UpdateLAserAnim, SimpleTweenType.EASE_LINEAR, 1.0f, 0.0f, m_fLaserDuration);
		oLaserAnim.StartTween();
		InitLineRenderer(m_oLineRenderLaser,oStart , vEnd ,  m_fLaserSize , m_vLaserColor);
		InitLineRenderer(m_oLineRenderInsideLaser,oStart , vEnd ,  m_fLaserInsideSize , m_vLaserColorInside);

	}
	
	void InitLineRenderer(LineRenderer oLineRenderLaser ,Vector3 oStart , Vector3 vEnd , float fSize , Color oColor)
	{
		// Both renderers are reset to a two-point line.
		oLineRenderLaser.SetVertexCount(2);
		
		oLineRenderLaser.SetPosition(0, oStart);
		oLineRenderLaser.SetPosition(1, vEnd);
		SetLineRenderColorAndSize (oLineRenderLaser, fSize, oColor);
	}
	
	void SetLineRenderColorAndSize(LineRenderer oLineRenderLaser, float fSize, Color oColor)
	{
		oLineRenderLaser.SetWidth(fSize, fSize);
		oLineRenderLaser.SetColors(oColor, oColor);
	}
	
	void UpdateLAserAnim(float fLaserAnim)
	{
		m_oLineRenderLaser.SetWidth(m_fLaserSize * fLaserAnim, m_fLaserSize * fLaserAnim);
		// The colour's alpha is replaced by the tween value: at 0.25 the outer beam is 2.5 wide
		// (default size 10) and 25% opaque, the inner one 1.25 wide.
		Color oNewLaserColor = new Color(m_vLaserColor.r, m_vLaserColor.g, m_vLaserColor.b, fLaserAnim);
		Color oNewInsideLaserColor = new Color(m_vLaserColorInside.r, m_vLaserColorInside.g, m_vLaserColorInside.b, fLaserAnim);
		SetLineRenderColorAndSize(m_oLineRenderLaser, m_fLaserSize * fLaserAnim, oNewLaserColor);
		SetLineRenderColorAndSize(m_oLineRenderInsideLaser, m_fLaserInsideSize * fLaserAnim, oNewInsideLaserColor);
		
		
	}
	
	public void FollowTargetWithoutCollision (GameObject oOrigin, GameObject oTarget)
	{
		m_oTarget = oTarget;
		m_oOrigin = oOrigin;
		StartCoroutine(FollowTargetWithoutCollision());
	}

	public void FollowTarget (GameObject oOrigin, GameObject oTarget , Vector3 vHitPoint)
	{
		m_oTarget = oTarget;
		m_oOrigin = oOrigin;
		// Stores the hit point as an offset from the collider's centre so the endpoint stays on
		// the same spot as the target moves; the target needs a Collider.
		m_vCenterToImpact = vHitPoint - m_oTarget.GetComponent<Collider>().bounds.center;
		StartCoroutine(FollowTarget());		
	}
	
	IEnumerator FollowTarget()
	{
		float fTime = Time.time;
		// Runs for m_fLaserDuration seconds of scaled Time.time, matching the fade, updating both
		// beams each frame.
		while (fTime + m_fLaserDuration > Time.time)
		{
			m_oLineRenderLaser.SetPosition(0, m_oOrigin.transform.position);
			m_oLineRenderLaser.SetPosition(1, m_oTarget.GetComponent<Collider>().bounds.center + m_vCenterToImpact);
			m_oLineRenderInsideLaser.SetPosition(0, m_oOrigin.transform.position);
			m_oLineRenderInsideLaser.SetPosition(1, m_oTarget.GetComponent<Collider>().bounds.center + m_vCenterToImpact);
			yield return null;
		};
	}
	
	/// <summary>
	/// Tracks the target's transform position instead, so no collider is needed.
	/// </summary>
	IEnumerator FollowTargetWithoutCollision()
	{
		float fTime = Time.time;
		while (fTime + m_fLaserDuration > Time.time)
		{
			m_oLineRenderLaser.SetPosition(0, m_oOrigin.transform.position);
			m_oLineRenderLaser.SetPosition(1, m_oTarget.transform.position);
			m_oLineRenderInsideLaser.SetPosition(0, m_oOrigin.transform.position);
			m_oLineRenderInsideLaser.SetPosition(1, m_oTarget.transform.position);
			yield return null;
		};
	}
	
}
