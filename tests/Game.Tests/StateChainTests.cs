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
}
