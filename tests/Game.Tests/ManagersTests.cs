using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The interface's managers on a new game played through the start program's chain: the
/// tutorial (J36) and the short alert texts.
/// </summary>
public class ManagersTests : ChainTests
{
	public ManagersTests() : base("managers")
	{
	}

	/// <summary>
	/// A tap on the input zone oInput: the handler it names, on the script it names.
	/// </summary>
	void Tap(Object2DInputEvent oInput, string sButton)
	{
		m_oChain.Click(oInput.scriptWithMethodToInvokeOnTap, oInput.methodToInvokeOnTap, sButton);
	}

	// J36: the interface's tutorial button (TutorialPanel.ShowTutorial) blocks every button active
	// then and stops time; each page's next button stays usable, and the last page's gives input
	// back to exactly the buttons it blocked (one locked before stays locked), and the speed.
	[Fact]
	public void TutorialBlocksTheActiveButtonsAndGivesBackExactlyThose()
	{
		NewGame();
		Fast();
		float fSpeed = Time.timeScale;
		Object2DInputEvent oLocked = Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).GetComponent<Object2DInputEvent>();
		oLocked.m_nInputActivate = false;
		Object2DInputEvent[] oActive = Object2DInputEventManager.m_oObject2DInputEventList.Where(o => o.m_nInputActivate).ToArray();

		Tap(oActive.Single(o => o.scriptWithMethodToInvokeOnTap is TutorialPanel), "tutorial");
		Assert.True(m_oChain.RunFrames(1));
		Assert.Equal(0f, Time.timeScale);
		Assert.All(oActive, o => Assert.False(o.m_nInputActivate));
		int iPages = 0;
		for (CinematicButton oNext = StartChain.Find<CinematicButton>(); oNext != null; oNext = StartChain.Find<CinematicButton>())
		{
			Object2DInputEvent oNextInput = oNext.GetComponent<Object2DInputEvent>();
			Assert.True(oNextInput.m_nInputActivate);
			Tap(oNextInput, "next");
			Assert.True(m_oChain.RunFrames(1));
			iPages++;
		}

		Assert.Equal(InGUI<CinematicClick>().m_oCinematicStage.Length, iPages);
		Assert.All(oActive, o => Assert.True(o.m_nInputActivate));
		Assert.False(oLocked.m_nInputActivate);
		Assert.Equal(fSpeed, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	// Only the three newest alerts stay up; an older one hides itself, and its text object is the
	// one the pool hands out for the next alert. The player's alerts whose count-down ends are
	// archived, and the alert log (activated, as its button does) lists them newest first.
	[Fact]
	public void AHiddenAlertTextIsReusedAndEndedAlertsAreLoggedNewestFirst()
	{
		NewGame();
		AlertTextManager oAlertTextManager = AlertTextManager.m_sInstance;
		for (int i = 1; i <= 4; ++i)
		{
			oAlertTextManager.AddAlertText("alert " + i, AlertTextManager.AlertTextType.INFO);
			Assert.True(m_oChain.RunFrames(1));
		}
		AlertTextGUI[] oTexts = oAlertTextManager.m_oAnchor.GetComponentsInChildren<AlertTextGUI>(true);
		AlertTextGUI oFirst = oTexts.Single(o => o.m_oText.text == "alert 1");
		Assert.False(oFirst.gameObject.activeSelf);

		oAlertTextManager.AddAlertText("alert 5", AlertTextManager.AlertTextType.WARNING);

		Assert.True(oFirst.gameObject.activeSelf);
		Assert.Equal("alert 5", oFirst.m_oText.text);
		Assert.Equal(oTexts.Length, oAlertTextManager.m_oAnchor.GetComponentsInChildren<AlertTextGUI>(true).Length);

		Singleton<GameUserAlert>.m_sInstance.AlertAnyInfo("older", "", 60f);
		Singleton<GameUserAlert>.m_sInstance.AlertAnyInfo("newer", "", 120f);
		Fast();
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive.Exists(a => a.GetAlertMessageTitle() == "newer")));
		UserAlertLogPanel oLog = InGUI<UserAlertLogPanel>();
		oLog.gameObject.SetActive(true);
		Assert.True(oLog.IsShown());
		string[] sLogged = oLog.m_oAlertLogs.m_oItemList.Select(o => o.GetComponent<AlertMessageItem>().m_oAlertMessageTitle.text).ToArray();
		Assert.Equal(UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive.Select(a => a.GetAlertMessageTitle()).Reverse(), sLogged);
		Assert.True(Array.IndexOf(sLogged, "newer") < Array.IndexOf(sLogged, "older"));
		Assert.Empty(EngineHost.Errors);
	}
}
