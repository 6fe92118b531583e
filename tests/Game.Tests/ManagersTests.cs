using System.Linq;
using UnityEngine;
using Xunit;

public class ManagersTests
{
	static Object2DInputEvent NewButton(string sName, GameObject oParent)
	{
		GameObject oButton = new GameObject(sName);
		if (oParent != null) oButton.transform.SetParent(oParent.transform, false);
		return oButton.AddComponent<Object2DInputEvent>();
	}

	// The tutorial blocks every button active when it opens, leaves its own page's button usable,
	// and on its last page gives input back to exactly the buttons it blocked, with the speed.
	[Fact]
	public void TutorialBlocksTheActiveButtonsAndGivesBackExactlyThose()
	{
		BootScene.Reset();
		BootScene.BuildManagers(typeof(LevelMenuState));
		Object2DInputEvent oBuild = NewButton("Build", null);
		Object2DInputEvent oLocked = NewButton("Locked", null);
		oLocked.m_nInputActivate = false;

		GameObject oTutorial = new GameObject("Tutorial");
		oTutorial.SetActive(false);
		GameObject oCinematic = BootScene.NewChild("Cinematic", oTutorial, false);
		CinematicClick oCinematicClick = oCinematic.AddComponent<CinematicClick>();
		GameObject oPage = BootScene.NewChild("Page", oCinematic, false);
		Object2DInputEvent oNext = NewButton("Next", oPage);
		oCinematicClick.m_oCinematicStage = new[] { new CinematicStage { m_oPageObjects = new[] { oPage }, m_oAnimToplay = new tk2dSpriteAnimator[0] } };
		TutorialPanel oTutorialPanel = oTutorial.AddComponent<TutorialPanel>();
		oTutorialPanel.m_oCinematicClick = oCinematicClick;
		oTutorial.SetActive(true);
		EngineHost.Frame();
		Time.timeScale = 2f;

		oTutorialPanel.ShowTutorial();
		Assert.False(oBuild.m_nInputActivate);
		Assert.True(oNext.m_nInputActivate);
		Assert.Equal(0f, Time.timeScale);

		oCinematicClick.OnNextPage();
		Assert.True(oBuild.m_nInputActivate);
		Assert.False(oLocked.m_nInputActivate);
		Assert.False(oCinematic.activeSelf);
		Assert.Equal(2f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	// Only the three newest alerts stay up; an older one hides itself, and its text object is the
	// one the pool hands out for the next alert.
	[Fact]
	public void AHiddenAlertTextIsReusedForTheNextAlert()
	{
		BootScene.Reset();
		GameObject oPrefab = new GameObject("AlertText");
		oPrefab.SetActive(false);
		oPrefab.AddComponent<AlertTextGUI>().m_oText = oPrefab.AddComponent<TMPro.TextMeshProUGUI>();

		GameObject oAlerts = new GameObject("Alerts");
		oAlerts.SetActive(false);
		PoolManager oPool = BootScene.NewChild("Pool", oAlerts, true).AddComponent<PoolManager>();
		oPool.m_oPrefabList = new[] { oPrefab };
		AlertTextManager oAlertTextManager = oAlerts.AddComponent<AlertTextManager>();
		oAlertTextManager.m_oPoolManager = oPool;
		oAlertTextManager.m_oAnchor = BootScene.NewChild("Anchor", oAlerts, true);
		oAlerts.SetActive(true);

		for (int i = 1; i <= 4; ++i)
		{
			oAlertTextManager.AddAlertText("alert " + i, AlertTextManager.AlertTextType.INFO);
			EngineHost.Frame();
		}
		AlertTextGUI[] oTexts = oAlertTextManager.m_oAnchor.GetComponentsInChildren<AlertTextGUI>(true);
		AlertTextGUI oFirst = oTexts.Single(o => o.m_oText.text == "alert 1");
		Assert.False(oFirst.gameObject.activeSelf);

		oAlertTextManager.AddAlertText("alert 5", AlertTextManager.AlertTextType.WARNING);

		Assert.True(oFirst.gameObject.activeSelf);
		Assert.Equal("alert 5", oFirst.m_oText.text);
		Assert.Equal(4, oAlertTextManager.m_oAnchor.GetComponentsInChildren<AlertTextGUI>(true).Length);
		Assert.Empty(EngineHost.Errors);
	}

	static void Click(MonoBehaviour oTarget, string sMethod)
	{
		oTarget.GetType().GetMethod(sMethod, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public).Invoke(oTarget, null);
	}

	// Pause opens over the game: time stops, the game's buttons are blocked and the menu dims the
	// game; resuming goes back to InGameState without starting the map again, at the former speed.
	[Fact]
	public void PauseOpensOverTheGameAndResumingGivesItBackAsItWas()
	{
		BootScene.Reset();
		BootScene.BuildBoot(typeof(LevelMenuState));
		GameObject oPauseMenu = new GameObject("PauseMenu");
		oPauseMenu.SetActive(false);
		GameObject oGlobalIngame = new GameObject("GlobalIngame");
		oGlobalIngame.SetActive(false);
		oGlobalIngame.AddComponent<GlobalIngame>().m_oPauseMenu = oPauseMenu;
		oGlobalIngame.SetActive(true);
		GameUIActions oActions = new GameObject("GameUI").AddComponent<GameUIActions>();
		Object2DInputEvent oBuild = NewButton("Build", null);
		EngineHost.Frame();
		// In game (the map itself is not needed here).
		GameStateManager oGameStateManager = Managers.m_oGameStateManager;
		oGameStateManager.CurrentState = oGameStateManager.GetState(typeof(InGameState));
		Time.timeScale = 3f;

		Click(oActions, "OnPauseClick");
		EngineHost.Frames(40);
		Assert.IsType<PauseState>(oGameStateManager.CurrentState);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(oPauseMenu.activeSelf);
		Assert.False(oBuild.m_nInputActivate);
		Assert.Equal(GlobalTools.m_oFadeAnim.m_fBehindMenuAlphaMax, GlobalTools.m_oFadeAnim.m_fBehindMenuAlpha);

		Click(oActions, "OnResumeClick");
		Assert.IsType<InGameState>(oGameStateManager.CurrentState);
		Assert.Equal(3f, Time.timeScale);
		Assert.False(oPauseMenu.activeSelf);
		Assert.True(oBuild.m_nInputActivate);
		Assert.Empty(EngineHost.Errors);
	}

	// Restart asks first: the confirm box shows the warning over blocked buttons; cancel closes it
	// and forgets the restart, OK closes it and starts the level switch once.
	[Fact]
	public void RestartWaitsForTheConfirmBoxOk()
	{
		BootScene.Reset();
		BootScene.BuildBoot(typeof(LevelMenuState));
		GameObject oBox = new GameObject("ConfirmBox");
		oBox.SetActive(false);
		ConfirmBox oConfirmBox = oBox.AddComponent<ConfirmBox>();
		oConfirmBox.m_oText = oBox.AddComponent<TMPro.TextMeshProUGUI>();
		GameObject oGlobalIngame = new GameObject("GlobalIngame");
		oGlobalIngame.SetActive(false);
		oGlobalIngame.AddComponent<GlobalIngame>().m_oConfirmBox = oBox;
		oGlobalIngame.SetActive(true);
		GameUIActions oActions = new GameObject("GameUI").AddComponent<GameUIActions>();
		Object2DInputEvent oBuild = NewButton("Build", null);
		EngineHost.Frame();
		GameStateManager oGameStateManager = Managers.m_oGameStateManager;

		Click(oActions, "OnRestartClick");
		Assert.True(oBox.activeSelf);
		Assert.Equal("Any progress will be lost. Continue?", oConfirmBox.m_oText.text);
		Assert.False(oBuild.m_nInputActivate);
		Click(oConfirmBox, "OnCancelClick");
		Assert.False(oBox.activeSelf);
		Assert.True(oBuild.m_nInputActivate);
		Assert.IsType<LevelMenuState>(oGameStateManager.CurrentState);

		Click(oActions, "OnRestartClick");
		Click(oConfirmBox, "OnOkClick");
		Assert.False(oBox.activeSelf);
		Assert.True(oBuild.m_nInputActivate);
		Assert.IsType<LoadingLevelState>(oGameStateManager.CurrentState);
		Assert.Equal("InGame", ((LoadingLevelState)oGameStateManager.CurrentState).m_sLevelLoaded);
		Assert.Empty(EngineHost.Errors);
	}
}
