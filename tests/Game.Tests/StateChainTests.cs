using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StateChainTests
{
	/// <summary>
	/// The help screen state, with the menu screen it shows.
	/// </summary>
	static GameObject BuildHelpMenu()
	{
		GameObject oMenus = new GameObject("Menus");
		MenuScreenManager oMenuScreenManager = oMenus.AddComponent<MenuScreenManager>();
		oMenuScreenManager.m_oMenuList = new GameObject[] { BootScene.NewChild("Title", oMenus, true), BootScene.NewChild("Help", oMenus, false) };
		return oMenus;
	}

	// The boot Managers sets its StartState on the first frame and is kept across loads; a scene
	// holding its own copy of Managers (to be played alone) loses that copy, states and all.
	[Fact]
	public void BootManagersStartTheirStateAndOutliveASceneWithItsOwnCopy()
	{
		BootScene.Reset();
		GameObject oBoot = BootScene.BuildManagers(typeof(HelpScreenState));
		GameObject oMenus = BuildHelpMenu();
		GameObject oCopy = null;
		EngineHost.RegisterScene("MainMenu", () => oCopy = BootScene.BuildManagers(typeof(HelpScreenState)));

		EngineHost.Frame();
		GameStateManager oGameStateManager = oBoot.GetComponent<GameStateManager>();
		Assert.IsType<HelpScreenState>(oGameStateManager.CurrentState);
		Assert.True(oMenus.transform.Find("Help").gameObject.activeSelf);

		SceneManager.LoadScene("MainMenu");
		EngineHost.Frames(3);

		Assert.True(oBoot != null);
		Assert.True(oCopy == null);
		Assert.True(oMenus == null);
		Assert.Same(oGameStateManager, Managers.m_oGameStateManager);
		Assert.Same(oBoot.GetComponentInChildren<HelpScreenState>(), oGameStateManager.GetState(typeof(HelpScreenState)));
		Assert.IsType<HelpScreenState>(oGameStateManager.CurrentState);
		Assert.Empty(EngineHost.Errors);
	}

	// A level switch: the loader enters LoadingLevelState, which covers the screen, waits for the
	// fade in real time (the game may be paused), unloads the boot scene (Managers and the fader
	// stay), loads the registered scene and sets the state asked for, which finds that scene's
	// objects; then the screen uncovers.
	[Fact]
	public void TheLoaderSwitchesLevelBehindTheFadeAndSetsTheNextState()
	{
		BootScene.Reset();
		CinematicClick.m_oCinemtaicList.Clear();
		GameObject oBoot = BootScene.BuildBoot(typeof(HelpScreenState));
		GameObject oMenus = BuildHelpMenu();
		CinematicClick oCredits = null;
		EngineHost.RegisterScene("EndScreen", () =>
		{
			GameObject oCinematic = new GameObject("Credits");
			oCinematic.SetActive(false);
			oCredits = oCinematic.AddComponent<CinematicClick>();
			oCredits.m_oCinematicStage = new[] { new CinematicStage { m_oPageObjects = new GameObject[0], m_oAnimToplay = new tk2dSpriteAnimator[0] } };
			oCinematic.SetActive(true);
		});
		EngineHost.Frame();
		GameStateManager oGameStateManager = Managers.m_oGameStateManager;
		Assert.IsType<HelpScreenState>(oGameStateManager.CurrentState);
		FadeAnim oFadeAnim = GlobalTools.m_oFadeAnim;
		Time.timeScale = 0f;

		GlobalTools.m_oLoadLevel.LoadLevelAndSwitchState("EndScreen", typeof(EndScreenState));
		Assert.IsType<LoadingLevelState>(oGameStateManager.CurrentState);

		// The old scene stays until the fade has run its whole duration, and goes fully covered.
		int iFadeFrames = (int)(oFadeAnim.fFadeDuration * 60f);
		EngineHost.Frames(iFadeFrames - 1);
		Assert.True(oMenus != null);
		Assert.True(EngineHost.RunUntil(() => oMenus == null, 5));
		Assert.Equal(1f, oFadeAnim.m_fFullScreenAlpha);

		Assert.True(EngineHost.RunUntil(() => oGameStateManager.CurrentState is EndScreenState, 30));
		Assert.True(oBoot != null && oFadeAnim != null);
		Assert.Equal("EndScreen", SceneManager.GetActiveScene().name);
		Assert.NotNull(oCredits.m_oOnCinematicClickEnd);
		Assert.False(oBoot.GetComponentInChildren<LoadingLevelState>().m_oLoadingScreenRoot.activeSelf);

		EngineHost.Frames(70);
		Assert.Equal(0f, oFadeAnim.m_fFullScreenAlpha);
		Assert.Empty(EngineHost.Errors);
	}
}
