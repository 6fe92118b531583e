/*
 * Shows the suspicion level as a number and as an arrow turned from 0 to 180 degrees by the
 * level's share of the maximum, easing toward it each frame. A rise flashes the background, which
 * fades to white over two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class SuspicionDisplay : MonoBehaviour 
{

	public GameObject m_oArrow;

	public TMPro.TextMeshProUGUI m_oSuspicionNumber;

	private Quaternion m_oStartAngle = new Quaternion();
	private Quaternion m_oEndAngle = new Quaternion();
	
	private float m_fTargetRotation;
	private float m_fCurrentTargetRotation;

	
	private int m_iIDAnim = 0;
	private int m_iIDNumberAnim = 0;
	private const float F_ARROW_COLOR_ANIM = 2.0f;
	public Color m_oColorOnSupicionChange;
	
	public Image m_oImageBack;
	
	void Start()
	{
		m_oStartAngle = Quaternion.Euler( 0, 0, 0 ) ;
		m_oEndAngle = Quaternion.Euler( 0, 0, 180 ) ;
		m_oArrow.transform.localRotation = m_oStartAngle;
		
		SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange += OnSuspicionChange;
		OnSuspicionChange();
	}

	void OnDestroy()
	{
		if(SuspicionManager.m_sSuspicionManager != null)
		{
			SuspicionManager.m_sSuspicionManager.m_oOnSuspicionChange -= OnSuspicionChange;
		}
		
	}
	
	private float m_fOldSuspicionValue;
	private void OnSuspicionChange()
	{
		// Share of the maximum, e.g. level 30 of 60 gives 0.5, which Update eases toward, giving a
		// 90-degree arrow.
		m_fTargetRotation = SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel / SuspicionManager.m_sSuspicionManager.m_fMaxSuspicion;

		// Only increases flash, and only while the object is active, since a coroutine cannot
		// start on an inactive one.
		if(SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel > m_fOldSuspicionValue && gameObject.activeInHierarchy)
		{
			StartCoroutine(AnimArrowColor());
		}		

		m_oSuspicionNumber.text = ((int)SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel).ToString();
		m_fOldSuspicionValue = SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel;
		
	}

	void Update() 
	{
		// Covers deltaTime's share of the remaining gap, capped at all of it, e.g. 10% per 0.1 s
		// frame.
		m_fCurrentTargetRotation = m_fCurrentTargetRotation + (m_fTargetRotation - m_fCurrentTargetRotation) * Mathf.Min(1, 1 * Time.deltaTime); 
		m_oArrow.transform.rotation = Quaternion.Lerp( m_oStartAngle, m_oEndAngle, m_fCurrentTargetRotation ) ;
  	}
	
	IEnumerator AnimArrowColor()
	{
		// Each start raises the shared id, so an older fade stops at its next check and leaves the
		// color to the newest one.
		int iIDAnim = ++m_iIDAnim;

		float fTimeLetfAnim = F_ARROW_COLOR_ANIM;
		while(iIDAnim == m_iIDAnim && fTimeLetfAnim != 0)
		{			
			float fProgression = (F_ARROW_COLOR_ANIM - fTimeLetfAnim) / F_ARROW_COLOR_ANIM;
			m_oImageBack.color = Color.Lerp(m_oColorOnSupicionChange, Color.white, fProgression);
			fTimeLetfAnim = Mathf.Max(0, fTimeLetfAnim - Time.deltaTime);
			
			yield return null;
		}
		if(iIDAnim == m_iIDAnim)
		{
			m_oImageBack.color = Color.white;
		}
		
	}
}
