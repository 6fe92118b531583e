using UnityEngine;

/// <summary>
/// Base of the colour animations: writes a colour to what shows the object (a tk2d sprite or text,
/// a UI graphic or text, or else the material of its renderer).
/// </summary>
public class AnimateColor : Object2DAnimate
{
	private tk2dBaseSprite m_oSprite;
	private tk2dTextMesh m_oTextMesh;
	private UnityEngine.UI.Graphic m_oGraphic;
	private Renderer m_oRenderer;
	private bool m_bColorTargetFound = false;

	/// <summary>
	/// Animation launching: the coloured parts are looked up again, since a pooled object may have
	/// changed since the last launch.
	/// </summary>
	protected override void PlayAppearAnim()
	{
		FindColorTarget();
	}

	public void SetColor(Color oColor)
	{
		if (!m_bColorTargetFound)
		{
			FindColorTarget();
		}

		if (m_oSprite != null || m_oTextMesh != null || m_oGraphic != null)
		{
			if (m_oSprite != null)
				m_oSprite.color = oColor;
			if (m_oTextMesh != null)
				m_oTextMesh.color = oColor;
			if (m_oGraphic != null)
				m_oGraphic.color = oColor;
		}
		else if (m_oRenderer != null)
		{
			m_oRenderer.material.color = oColor;
		}
	}

	/// <summary>
	/// Writes the colour to the material property sColorVarName (for example "_Color").
	/// </summary>
	public void SetColor(Color oColor, string sColorVarName)
	{
		if (!m_bColorTargetFound)
		{
			FindColorTarget();
		}

		if (m_oRenderer != null)
		{
			m_oRenderer.material.SetColor(sColorVarName, oColor);
		}
	}

	private void FindColorTarget()
	{
		m_oSprite = GetComponent<tk2dBaseSprite>();
		m_oTextMesh = GetComponent<tk2dTextMesh>();
		m_oGraphic = GetComponent<UnityEngine.UI.Graphic>();
		m_oRenderer = GetComponent<Renderer>();
		m_bColorTargetFound = true;
	}

	// ----------------------------------------
	// COLOR OF A 2D PART
	// ----------------------------------------
	/// <summary>
	/// The colour of a tk2d sprite, tk2d text or UI graphic (white for anything else).
	/// </summary>
	protected static Color GetColor2D(Component oPart)
	{
		if (oPart is tk2dBaseSprite)
			return (oPart as tk2dBaseSprite).color;
		if (oPart is tk2dTextMesh)
			return (oPart as tk2dTextMesh).color;
		if (oPart is UnityEngine.UI.Graphic)
			return (oPart as UnityEngine.UI.Graphic).color;
		return Color.white;
	}

	protected static void SetColor2D(Component oPart, Color oColor)
	{
		if (oPart is tk2dBaseSprite)
			(oPart as tk2dBaseSprite).color = oColor;
		else if (oPart is tk2dTextMesh)
			(oPart as tk2dTextMesh).color = oColor;
		else if (oPart is UnityEngine.UI.Graphic)
			(oPart as UnityEngine.UI.Graphic).color = oColor;
	}
}
