/*
 * Drives two circle drawers, an outline and a filling arc, that share one range. Their colours
 * switch between a forbidden colour, a fully charged colour and their starting colours. The
 * starting colours are captured in Awake and restored on disable.
 */
using UnityEngine;

public class EvilFingerTarget : MonoBehaviour
{
	public DrawCircle m_oDrawCircle;
	Color m_oStartColorCircle;
	public DrawCircle m_oDrawCircleFilling;
	Color m_oStartColorCircleFilling;

	public Color m_fForbiddenColor;
	public Color m_fFullChargedColor;

	private void Awake()
	{
		m_oStartColorCircle = m_oDrawCircle.m_oColor;
		m_oStartColorCircleFilling = m_oDrawCircleFilling.m_oColor;
	}

	private void OnDisable()
	{
		m_oDrawCircle.m_oColor = m_oStartColorCircle;
		m_oDrawCircleFilling.m_oColor = m_oStartColorCircleFilling;
	}

	public void SetRange(float fRange)
	{
		m_oDrawCircle.m_fRange = fRange;
		m_oDrawCircle.Refresh();

		m_oDrawCircleFilling.m_fRange = fRange;
		m_oDrawCircleFilling.Refresh();
	}

	public void SetFilling(float fFilling)
	{
		m_oDrawCircleFilling.m_fStartAngle = 0;
		// Filling is a fraction, so 0.5 gives an arc from 0 to 180.5 degrees.
		m_oDrawCircleFilling.m_fEndAngle = fFilling * 361;
		m_oDrawCircleFilling.Refresh();
	}

	public void SetColor(bool bForbiden,bool bFullCharged)
	{
		// Forbidden takes priority over fully charged.
		if( bForbiden )
		{
			m_oDrawCircle.m_oColor = m_fForbiddenColor;
			m_oDrawCircleFilling.m_oColor = m_fForbiddenColor;
		}
		else if (bFullCharged)
		{
			m_oDrawCircle.m_oColor = m_fFullChargedColor;
			m_oDrawCircleFilling.m_oColor = m_fFullChargedColor;
		}
		else
		{
			// Restoring the captured colours here lets a target return to normal without being
			// disabled.
			m_oDrawCircle.m_oColor = m_oStartColorCircle;
			m_oDrawCircleFilling.m_oColor = m_oStartColorCircleFilling;
		}

		m_oDrawCircle.Refresh();
		m_oDrawCircleFilling.Refresh();
	}
}
