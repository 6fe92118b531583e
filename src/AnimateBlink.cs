using System.Collections;
using UnityEngine;

/// <summary>
/// Blink animation: the renderers of the object and its children are hidden and shown again
/// m_iNbBlink times, and are shown at the end.
/// </summary>
public class AnimateBlink : Object2DAnimate
{
	public float m_fBlinkDuration = 0.1f; // Time hidden, then time shown, in one blink
	public int m_iNbBlink = 3;

	/// <summary>
	/// Animation launching
	/// </summary>
	protected override void PlayAppearAnim()
	{
		StartAnimCoroutine(Blink());
	}

	public override void StopAnim()
	{
		base.StopAnim();
		SetVisible(true);
	}

	IEnumerator Blink()
	{
		yield return Wait(m_fDelay);
		for (int i = 0; i < m_iNbBlink; ++i)
		{
			SetVisible(false);
			yield return Wait(m_fBlinkDuration);
			SetVisible(true);
			yield return Wait(m_fBlinkDuration);
		}
	}

	/// <summary>
	/// An object turned off halfway through a blink is shown again.
	/// </summary>
	void OnDisable()
	{
		SetVisible(true);
	}

	protected void SetVisible(bool bVisible)
	{
		foreach (Renderer oRenderer in GetComponentsInChildren<Renderer>(true))
		{
			oRenderer.enabled = bVisible;
		}
	}
}
