using UnityEngine;

/// <summary>
/// A colour as hue, saturation, brightness and alpha, each from 0 to 1, so that its brightness
/// can be changed alone (text drawn over a background gets a light or dark shade of that
/// background's colour).
/// </summary>
public struct HSBColor
{
	// -------------------------------------
	// Member data
	// -------------------------------------
	public float h;
	public float s;
	public float b;
	public float a;

	public float brightness
	{
		get { return b; }
		set { b = value; }
	}


	// -------------------------------------
	// Constructors
	// -------------------------------------
	public HSBColor(Color oColor)
	{
		this = FromColor(oColor);
	}


	// -------------------------------------
	// Conversion
	// -------------------------------------
	public static HSBColor FromColor(Color oColor)
	{
		HSBColor oResult = new HSBColor();
		oResult.a = oColor.a;

		float fMax = Mathf.Max(oColor.r, Mathf.Max(oColor.g, oColor.b));
		float fMin = Mathf.Min(oColor.r, Mathf.Min(oColor.g, oColor.b));
		float fDelta = fMax - fMin;

		oResult.b = fMax;
		oResult.s = fMax > 0f ? fDelta / fMax : 0f;

		if (fDelta <= 0f)
		{
			oResult.h = 0f;
		}
		else if (fMax == oColor.r)
		{
			oResult.h = (oColor.g - oColor.b) / fDelta / 6f;
		}
		else if (fMax == oColor.g)
		{
			oResult.h = (2f + (oColor.b - oColor.r) / fDelta) / 6f;
		}
		else
		{
			oResult.h = (4f + (oColor.r - oColor.g) / fDelta) / 6f;
		}
		if (oResult.h < 0f)
		{
			oResult.h += 1f;
		}
		return oResult;
	}

	/// <summary>
	/// Back to RGB; brightness and saturation are clamped to [0, 1] first.
	/// </summary>
	public Color ToColor()
	{
		float fBrightness = Mathf.Clamp01(b);
		float fSaturation = Mathf.Clamp01(s);
		if (fSaturation <= 0f)
		{
			return new Color(fBrightness, fBrightness, fBrightness, a);
		}

		float fHue = (h - Mathf.Floor(h)) * 6f;
		int iSector = (int)Mathf.Floor(fHue) % 6;
		float fFraction = fHue - Mathf.Floor(fHue);
		float fP = fBrightness * (1f - fSaturation);
		float fQ = fBrightness * (1f - fSaturation * fFraction);
		float fT = fBrightness * (1f - fSaturation * (1f - fFraction));

		switch (iSector)
		{
			case 0: return new Color(fBrightness, fT, fP, a);
			case 1: return new Color(fQ, fBrightness, fP, a);
			case 2: return new Color(fP, fBrightness, fT, a);
			case 3: return new Color(fP, fQ, fBrightness, a);
			case 4: return new Color(fT, fP, fBrightness, a);
			default: return new Color(fBrightness, fP, fQ, a);
		}
	}
}
