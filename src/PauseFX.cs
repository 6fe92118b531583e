/*
 * Fades a VHS camera filter in when pausing and out when resuming, using one tween that runs on
 * unscaled time so it still plays while the game is paused. m_bDisplayingFX picks the direction,
 * and the filter is switched off only when a fade-out finishes.
 */
using UnityEngine;
using static ToolExt;

public class PauseFX : MonoBehaviour
{

	public CameraFilterPack_Real_VHS VHSEffect;
	SimpleTween<float> m_oFXAnimation;

	public bool m_bDisplayingFX;
	public float m_fMaxFXMix = 0.5f;
	public float m_fMaxTraking = 0.5f;

	public float m_fDuration = 0.3f;

	public void Awake()
	{
		VHSEffect.enabled = false;
	}

	public void DisplayPauseFX()
	{
		VHSEffect.enabled = true;
		m_bDisplayingFX = true;
		ProgressiveFX();
	}

	public void HidePauseFX()
	{
		m_bDisplayingFX = false;
		ProgressiveFX();
	}

	void ProgressiveFX()
	{
		// The tween is created once; later calls stop it and restart from the beginning, so
		// switching direction mid-fade jumps to the fully shown or fully hidden end.
		if (m_oFXAnimation != null)
		{
			m_oFXAnimation.StopTween();
		}
		else
		{
			m_oFXAnimation = new SimpleTween<float>(this, UpdateFX, SimpleTweenType.EASE_LINEAR, 0, 1, m_fDuration);
			m_oFXAnimation.m_EndFunction += OnFXAnimEnd;
		}
		m_oFXAnimation.SetDuration(m_fDuration);
		m_oFXAnimation.StartTimeScaleIndependant();
	}

	public void UpdateFX(float fValue)
	{
		if (m_bDisplayingFX)
		{
			VHSEffect.TRACKING = m_fMaxTraking * fValue;
			VHSEffect.MIX = m_fMaxFXMix * fValue;
		}
		else
		{
			VHSEffect.TRACKING = m_fMaxTraking * (1 - fValue);
			VHSEffect.MIX = m_fMaxFXMix * (1 - fValue);

		}

	}

	public void OnFXAnimEnd()
	{
		// After a fade-in the filter stays enabled at its maximum values.
		if (!m_bDisplayingFX)
		{
			VHSEffect.enabled = false;
		}
	}
}
