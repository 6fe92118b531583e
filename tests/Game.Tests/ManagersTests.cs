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

	// The interface's displays follow play: the gold dropped, an hour passed, the food spent, spam
	// made and an advert mailed, a victim killed at night (kills, suspicion, the basic kill rule);
	// the inventory grid orders what was dropped by category (a weapon before a consumable dropped
	// first, though of a lower type); the night shows the moon and closes the post office.
	[Fact]
	public void TheDisplaysFollowPlay()
	{
		NewGame();
		IntVector2 oStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		Inventory.m_sInventory.Drop(25, ObjectOnMapType.GOLD, oStart, 0f);
		Assert.Equal(InInventory(ObjectOnMapType.GOLD).ToString(), InGUI<MoneyDisplay>().GetComponent<TMPro.TextMeshProUGUI>().text);
		int iHour = DayNight.m_sDayNight.GetTotalNbHour();
		Assert.True(m_oChain.RunUntil(() => DayNight.m_sDayNight.GetTotalNbHour() > iHour));
		Assert.Equal(new[] { "0", (iHour + 1).ToString() }, InGUI<DateGUI>().m_oDateText.text.Split(' ').Where((s, i) => i % 2 == 0).Take(2));
		Assert.True(InGUI<DateGUI>().m_oSun.activeSelf && !InGUI<DateGUI>().m_oMoon.activeSelf);

		FoodDisplay oFood = InGUI<FoodDisplay>();
		Assert.NotEqual(Color.red, oFood.m_oTextNbDayFood.color);
		foreach (ObjectOnMapType eFood in Monster.m_sMonsterActiveList.SelectMany(o => o.GetFoodAlternativeType_PriorityDecreaseOrder()).Distinct())
		{
			Inventory.m_sInventory.Spend(eFood, InInventory(eFood));
		}
		m_oChain.RunFrames(1);
		Assert.Equal("0" + ScriptLocalization.GUI_DAYS_SHORT, oFood.m_oTextNbDayFood.text);
		Assert.Equal(Color.red, oFood.m_oTextNbDayFood.color);

		Assert.Contains(ScriptLocalization.GeTerm(LocalizeEnum.ADVERT_TIME_BEFORE_COLLECTION), InGUI<MailPickup>().m_oTextMail.text);
		AdvertisingManager.m_sInstance.m_iNbSpam += 3;
		Assert.Equal("3", InGUI<SpamCounter>().m_oCounter.text);
		AdvertisingManager.m_sInstance.TrySelectAdvertisementType(AdvertisementType.EASY_1, false);
		AdvertisingManager.m_sInstance.SetAdvertMailed();
		Assert.Equal(ScriptLocalization.MAIL_POSTED + "\n[" + AdvertisingManager.m_sInstance.GetAdvertMailedTitle() + "]", InGUI<MailPickup>().m_oTextMail.text);

		VictimWaveManager.m_sVictimWaveManager.SendVictimWave(new[] { CharacterType.VICTIM_BASIC }, 0, 0, 0, 0f);
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == 1));
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(1f) - 20f;
		m_oChain.RunFrames(1);
		Victim.m_sVictimeActiveList.Single().m_oCharacterVital.m_fLife = 0f;
		Assert.Equal("1", InGUI<KillDisplay>().m_oKillText.text);
		Assert.Equal(((int)SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel).ToString(), InGUI<SuspicionDisplay>().m_oSuspicionNumber.text);
		Assert.NotEqual("0", InGUI<SuspicionDisplay>().m_oSuspicionNumber.text);
		Assert.Equal(new[] { "1", "0", "0", "0" }, InGUI<RulesDisplay>().m_oTextDisplay.Select(o => o.text));

		Inventory.m_sInventory.Drop(17, ObjectOnMapType.POTION_WALKING_SPEED, oStart, 0f);
		Inventory.m_sInventory.Drop(19, ObjectOnMapType.CLUB, oStart, 0f);
		m_oChain.RunFrames(1);
		string[] sGrid = InGUI<InventoryGUI>().GetComponentsInChildren<ObjectOnMapIcon>().OrderBy(o => -o.transform.position.y).ThenBy(o => o.transform.position.x).Select(o => o.GetText(ObjectOnMapIcon.TextPosition.BOTTOM).text).ToArray();
		Assert.Equal(Inventory.m_sInventory.GetObjectTypeList().Count(o => InInventory(o.Key) != 0), sGrid.Length);
		Assert.True(Array.IndexOf(sGrid, "19") < Array.IndexOf(sGrid, "17"));
		Assert.True(m_oChain.RunUntil(() => InGUI<DateGUI>().m_oMoon.activeSelf && !InGUI<DateGUI>().m_oSun.activeSelf));
		Assert.Equal(ScriptLocalization.MAIL_IS_CLOSED, InGUI<MailPickup>().m_oTextMail.text);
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
