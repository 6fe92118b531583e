using UnityEngine;

/// <summary>
/// Move animation: moves the object by m_vDecal from where it is when the animation starts.
/// </summary>
public class AnimateMove : Object2DAnimate
{
	public Vector3 m_vDecal = Vector3.zero; // Move at the end of animation
	public float m_fDuration = 1.0f; // Animation time

	public SimpleTweenType m_oMoveType; // Tween type
	SimpleTween<float> m_oMoveAnimate;

	public LoopType m_eLoopType;
	public int iNbLoop = 1;

	// The part of the move already applied to the position.
	Vector3 m_vAppliedDecal = Vector3.zero;

	/// <summary>
	/// Animation launching
	/// </summary>
	protected override void PlayAppearAnim()
	{
		if (m_oMoveAnimate != null)
		{
			m_oMoveAnimate.StopTween();
		}

		// The move starts from the current position, which callers may have just set.
		m_vAppliedDecal = Vector3.zero;

		m_oMoveAnimate = new SimpleTween<float>(this, UpdateMove, m_oMoveType, 0, 1, m_fDuration);

		if (iNbLoop != 1)
			m_oMoveAnimate.SetLoop(m_eLoopType, iNbLoop);

		m_oMoveAnimate.SetDelay(m_fDelay);

		if (m_bTimeScaleIndependent)
		{
			m_oMoveAnimate.StartTimeScaleIndependant();
		}
		else
		{
			m_oMoveAnimate.StartTween();
		}
	}

	/// <summary>
	/// Only the change of the move is added, so the position can still be set from outside while
	/// the move runs, and m_vDecal edits apply on the next update.
	/// </summary>
	/// <param name="fNewValue">Value goes to 0 to 1</param>
	void UpdateMove(float fNewValue)
	{
		Vector3 vDecal = m_vDecal * fNewValue;
		transform.localPosition += vDecal - m_vAppliedDecal;
		m_vAppliedDecal = vDecal;
	}

	/// <summary>
	/// A pooled object is taken back to where it was placed, so its next use does not start from
	/// the end of this move.
	/// </summary>
	void OnDisable()
	{
		transform.localPosition -= m_vAppliedDecal;
		m_vAppliedDecal = Vector3.zero;
	}
}
