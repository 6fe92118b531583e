using System.Collections;
using UnityEngine;

/// <summary>
/// Base of the 2D animations (scale, move, colour, blink, rotation). An animation plays each time
/// its object is enabled (when m_bAppearOnEnable is set) or when AppearAnim is called, after
/// m_fDelay seconds. It runs as coroutines of this component, so StopAnim ends it where it is.
/// </summary>
public class Object2DAnimate : MonoBehaviour
{
	public float m_fDelay = 0.0f; // Seconds before the animation starts
	public bool m_bTimeScaleIndependent = false; // Runs on real time, so it also plays during a pause
	public bool m_bAppearOnEnable = true; // Plays when the object is enabled, as pooled feedbacks need

	// ----------------------------------------
	// UNITY
	// ----------------------------------------
	protected virtual void OnEnable()
	{
		if (m_bAppearOnEnable)
		{
			AppearAnim();
		}
	}

	// ----------------------------------------
	// ANIMATION
	// ----------------------------------------
	/// <summary>
	/// Plays the animation from its start; calling it while it runs starts it again.
	/// </summary>
	public void AppearAnim()
	{
		PlayAppearAnim();
	}

	public virtual void StopAnim()
	{
		StopAllCoroutines();
	}

	protected virtual void PlayAppearAnim()
	{
	}

	// ----------------------------------------
	// TIME
	// ----------------------------------------
	/// <summary>
	/// Starts the animation's coroutine after the previous one is stopped. A coroutine cannot run
	/// on an inactive object, so nothing starts there.
	/// </summary>
	protected void StartAnimCoroutine(IEnumerator oAnim)
	{
		StopAllCoroutines();
		if (gameObject.activeInHierarchy)
		{
			StartCoroutine(oAnim);
		}
	}

	protected float GetDeltaTime()
	{
		if (m_bTimeScaleIndependent)
		{
			return Time.unscaledDeltaTime;
		}
		return Time.deltaTime;
	}

	/// <summary>
	/// Waits fDuration seconds of this animation's time (real time when time-scale independent).
	/// </summary>
	protected IEnumerator Wait(float fDuration)
	{
		float fTimeLeft = fDuration;
		while (fTimeLeft > 0)
		{
			yield return null;
			fTimeLeft -= GetDeltaTime();
		}
	}
}
