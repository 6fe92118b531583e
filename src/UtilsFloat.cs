/// <summary>
/// Float helpers.
/// </summary>
public static class UtilsFloat
{
	/// <summary>
	/// fMin wins when fMin is above fMax.
	/// </summary>
	public static float Clamp(float fValue, float fMin, float fMax)
	{
		if (fValue > fMax) fValue = fMax;
		if (fValue < fMin) fValue = fMin;
		return fValue;
	}
}
