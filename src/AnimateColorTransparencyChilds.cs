using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Fades the 2D parts under this object (tk2d sprites and texts, UI graphics and texts) to
/// m_fTransparency of their own alpha, or back to their own colour.
/// </summary>
public class AnimateColorTransparencyChilds : AnimateColor
{
	public enum TransitionType
	{
		TO_TRANSPARENCY,
		FROM_TRANSPARENCY
	}

	public TransitionType m_oTransitionType = TransitionType.TO_TRANSPARENCY;
	public float m_fTransparency = 0.2f; // Part of each alpha left when transparent
	public float m_fDuration = 0.3f; // Time of a full fade

	// The 2D parts and the colour each has when not faded.
	private List<Component> m_o2DList = new List<Component>();
	private List<Color> m_oDefaultColorList = new List<Color>();

	// 1 shows the default colours, m_fTransparency the faded ones.
	private float m_fAlphaFactor = 1.0f;

	/// <summary>
	/// Not played on enable: the owner chooses the transition and plays it.
	/// </summary>
	protected override void OnEnable()
	{
	}

	/// <summary>
	/// Animation launching: from the current fade, so a fade back that starts halfway takes half
	/// the time.
	/// </summary>
	protected override void PlayAppearAnim()
	{
		float fTarget = 1.0f;
		if (m_oTransitionType == TransitionType.TO_TRANSPARENCY)
		{
			fTarget = m_fTransparency;
		}
		StartAnimCoroutine(Fade(fTarget));
	}

	IEnumerator Fade(float fTarget)
	{
		yield return Wait(m_fDelay);
		// The speed that takes a full fade m_fDuration seconds.
		float fSpeed = (1.0f - m_fTransparency) / Mathf.Max(m_fDuration, 0.0001f);
		while (m_fAlphaFactor != fTarget)
		{
			m_fAlphaFactor = Mathf.MoveTowards(m_fAlphaFactor, fTarget, fSpeed * GetDeltaTime());
			ApplyAlphaFactor();
			yield return null;
		}
	}

	/// <summary>
	/// Puts each listed part back to its default colour.
	/// </summary>
	public void ResetColorToDefault()
	{
		StopAnim();
		m_fAlphaFactor = 1.0f;
		ApplyAlphaFactor();
	}

	/// <summary>
	/// Lists the 2D parts under this object now, with their current colour as their default.
	/// </summary>
	public void Refresh2DList()
	{
		m_o2DList.Clear();
		m_oDefaultColorList.Clear();
		foreach (Component oPart in GetComponentsInChildren<Component>(true))
		{
			if (oPart is tk2dBaseSprite || oPart is tk2dTextMesh || oPart is UnityEngine.UI.Graphic)
			{
				m_o2DList.Add(oPart);
				m_oDefaultColorList.Add(GetColor2D(oPart));
			}
		}
		m_fAlphaFactor = 1.0f;
	}

	private void ApplyAlphaFactor()
	{
		for (int i = 0; i < m_o2DList.Count; ++i)
		{
			if (m_o2DList[i] != null)
			{
				Color oColor = m_oDefaultColorList[i];
				oColor.a *= m_fAlphaFactor;
				SetColor2D(m_o2DList[i], oColor);
			}
		}
	}
}
