using System.Collections;
using UnityEngine;

/// <summary>
/// Tools every scene reaches: the level loader and the screen fader. The fader is the FadeAnim
/// kept from the boot scene; it registers itself when it wakes.
/// </summary>
public static class GlobalTools
{
	public static LevelLoader m_oLoadLevel = new LevelLoader();

	public static FadeAnim m_oFadeAnim;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Switches state behind a full-screen fade, without loading a scene: covers the screen, waits
	/// for the fade (real time), switches, then uncovers.
	/// </summary>
	public static IEnumerator SwitchStateWithFade(System.Type oGameStateType)
	{
		m_oFadeAnim.FadeInFullScreen();

		yield return new WaitForSecondsRealtime(m_oFadeAnim.fFadeDuration);

		Managers.m_oGameStateManager.SetState(oGameStateType);

		m_oFadeAnim.FadeOutFullScreen();
	}
}
