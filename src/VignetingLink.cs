/// <summary>
/// The values the screen vignetting effect reads each frame: the game writes them, for example
/// VignetingEffectCombine for the day and night and the blur on a shock. They start at the image
/// effect's own defaults.
/// </summary>
public static class VignetingLink
{
	public static float m_fIntensity = 0.036f;
	public static float m_fblur = 0.0f;
	public static float m_fchromaticAberration = 0.2f;
}
