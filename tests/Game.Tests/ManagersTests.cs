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
}
