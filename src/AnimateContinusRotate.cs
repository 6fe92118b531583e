using System.Collections;
using UnityEngine;

/// <summary>
/// Continuous rotation around z (a wheel) until StopAnim.
/// </summary>
public class AnimateContinusRotate : Object2DAnimate
{
	public float m_fSpeed = 360.0f; // Degrees a second, counterclockwise when positive

	/// <summary>
	/// Animation launching
	/// </summary>
	protected override void PlayAppearAnim()
	{
		StartAnimCoroutine(Rotate());
	}

	IEnumerator Rotate()
	{
		yield return Wait(m_fDelay);
		while (true)
		{
			transform.Rotate(new Vector3(0.0f, 0.0f, m_fSpeed * GetDeltaTime()));
			yield return null;
		}
	}
}
