using UnityEngine;

/// <summary>
/// To color animation
/// </summary>
public class AnimateToColorMaterial : AnimateToColor
{
    public string m_oColorVarName;

    /// <summary>
    /// Color update
    /// </summary>
    /// <param name="fNewValue">Value goes to 0 to 1</param>
    public override void UpdateColor(float fNewValue)
    {
        // Same blend as the base, but written to the material property named by m_oColorVarName.
        SetColor(Color.Lerp(m_oColorOrigin, m_oColorDestination, fNewValue), m_oColorVarName);
    }
}
