using System.Collections;
using UnityEngine;

/// <summary>
/// Blink of a bomb about to explode: it blinks for m_fBlinkTotalDuration, faster and faster, from
/// m_fBlinkDuration a step down to m_fBlinkEndDuration at the end.
/// </summary>
public class AnimateBlinkExplode : AnimateBlink
{
	public float m_fBlinkTotalDuration = 3.0f;
	public float m_fBlinkEndDuration = 0.02f;

	/// <summary>
	/// Animation launching
	/// </summary>
	protected override void PlayAppearAnim()
	{
		StartAnimCoroutine(BlinkExplode());
	}

	IEnumerator BlinkExplode()
	{
		yield return Wait(m_fDelay);
		float fTimeLeft = m_fBlinkTotalDuration;
		bool bVisible = true;
		while (fTimeLeft > 0)
		{
			// For example, with 0.1 and 0.02 over 3 s, a step halfway through lasts 0.06 s.
			float fStep = Mathf.Lerp(m_fBlinkEndDuration, m_fBlinkDuration, fTimeLeft / m_fBlinkTotalDuration);
			bVisible = !bVisible;
			SetVisible(bVisible);
			yield return Wait(fStep);
			fTimeLeft -= fStep;
		}
		SetVisible(true);
	}
}
