using UnityEngine;

/// <summary>
/// The game paused under the pause menu. It opens over InGameState (a substate of it), so
/// resuming goes back to the game without starting the map again. Activation stops time, dims the
/// game behind the menu, blocks the buttons that were active and holds the speed keys (as a
/// full-screen panel does); deactivation undoes all four.
/// </summary>
public class PauseState : GameState
{
	private AllButtonActivation m_oAllButtonActivation = new AllButtonActivation();

	private float m_fTimeScaleBeforePause = 1f;

	// ---------------------------------------------------------------------------------------------
	void Start()
	{
		// The states are children of the Managers object, woken in any order, so the game state
		// is looked up here rather than in Awake.
		m_bSubStateOf = transform.parent.GetComponentInChildren<InGameState>();
	}

	// ---------------------------------------------------------------------------------------------
	public override void OnState_Activate()
	{
		// Collected before the menu shows, so the menu's own buttons stay active.
		m_oAllButtonActivation.DeactivateAllCurrentActiveButtons();
		GlobalTools.m_oFadeAnim.FadeInBehindMenu();

		if (GlobalIngame.m_sPauseMenu != null)
		{
			GlobalIngame.m_sPauseMenu.SetActive(true);
		}

		m_fTimeScaleBeforePause = Time.timeScale;
		Time.timeScale = 0f;
		SpeedMenu.m_sInstance.SetPauseInPanelScreen();
	}

	// ---------------------------------------------------------------------------------------------
	public override void OnState_Deactivate()
	{
		if (GlobalIngame.m_sPauseMenu != null)
		{
			GlobalIngame.m_sPauseMenu.SetActive(false);
		}

		GlobalTools.m_oFadeAnim.FadeOutBehindMenu();
		m_oAllButtonActivation.ReactivateButtons();

		Time.timeScale = m_fTimeScaleBeforePause;
		SpeedMenu.m_sInstance.RemovePauseInPanelScreen();
	}

	// ---------------------------------------------------------------------------------------------
	public override void OnState_Update()
	{
	}
}
