using UnityEngine;

/// <summary>
/// Balance animation: the object swings around z from -m_fAngle to m_fAngle of its rest angle and
/// back, until StopAnim puts it back at rest.
/// </summary>
public class AnimateRotateBalance : Object2DAnimate
{
	public float m_fAngle = 10.0f; // Swing on each side, in degrees
	public float m_fDuration = 1.0f; // Time of one swing from side to side

	public SimpleTweenType m_oRotateType = SimpleTweenType.EASE_INOUT_SINE; // Tween type
	SimpleTween<float> m_oRotateAnimate;

	Quaternion m_oRestRotation = Quaternion.identity;

	/// <summary>
	/// Not played on enable: Start plays it, once the rest angle is known.
	/// </summary>
	protected override void OnEnable()
	{
	}

	/// <summary>
	/// The rotation the object has now is its rest, then the swing starts.
	/// </summary>
	public void Start()
	{
		m_oRestRotation = transform.localRotation;
		AppearAnim();
	}

	/// <summary>
	/// Animation launching
	/// </summary>
	protected override void PlayAppearAnim()
	{
		if (m_oRotateAnimate != null)
		{
			m_oRotateAnimate.StopTween();
		}

		m_oRotateAnimate = new SimpleTween<float>(this, UpdateRotate, m_oRotateType, -m_fAngle, m_fAngle, m_fDuration);
		// Back and forth without end.
		m_oRotateAnimate.SetLoop(LoopType.PING_PONG, -1);
		m_oRotateAnimate.SetDelay(m_fDelay);

		if (m_bTimeScaleIndependent)
		{
			m_oRotateAnimate.StartTimeScaleIndependant();
		}
		else
		{
			m_oRotateAnimate.StartTween();
		}
	}

	public override void StopAnim()
	{
		base.StopAnim();
		transform.localRotation = m_oRestRotation;
	}

	void UpdateRotate(float fAngle)
	{
		transform.localRotation = m_oRestRotation * Quaternion.Euler(0.0f, 0.0f, fAngle);
	}
}
