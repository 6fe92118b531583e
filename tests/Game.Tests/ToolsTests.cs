using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The player's and the developers' tools: screenshots, video capture and the
/// demo video (J40), cheat codes (J41), the debug panel and toggles (J42), keyboard shortcuts and
/// the panels' Escape and Return (J43), each in a new game of the start program (StartChain), the
/// keys pressed through the engine's input device.
/// </summary>
public class ToolsTests : ChainTests
{
	public ToolsTests() : base("tools", int.MaxValue)
	{
	}

	/// <summary>
	/// The keys pressed together for a frame, then released.
	/// </summary>
	static void Press(params KeyCode[] oKeys)
	{
		foreach (KeyCode eKey in oKeys) EngineHost.PressKey(eKey);
		EngineHost.Frame();
		foreach (KeyCode eKey in oKeys) EngineHost.ReleaseKey(eKey);
		EngineHost.Frame();
	}

	/// <summary>
	/// sText typed on the keyboard, a key a frame.
	/// </summary>
	static void Type(string sText)
	{
		foreach (char c in sText)
		{
			EngineHost.TypeText(c.ToString());
			EngineHost.Frame();
		}
	}

	static bool IsSelected(Character oCharacter)
	{
		return oCharacter.GetComponentInChildren<CornerSelection>() != null;
	}

	// J40: F8 hides the pause effect, the vignette and the interface, writes the screenshot to the
	// first free dataPath/ScreenshotN.png (a blank image twice the screen's size) the next frame,
	// and shows them again two frames later; VideoCapture's key hides the interface and the music,
	// and shows them again.
	[Fact]
	public void J40_ScreenshotKeyWritesTheNextFreeFileWithoutTheInterface()
	{
		NewGame();
		File.WriteAllBytes(m_sDataPath + Scenes.S_SCREENSHOT_PREFIX + "0.png", new byte[0]);
		GameObject oInterface = InGUI<UserAlertManager>().gameObject;
		VignetteAndChromaticAberration oVignette = GlobalIngame.m_sFollowCamera.GetComponent<VignetteAndChromaticAberration>();
		string sFile = m_sDataPath + Scenes.S_SCREENSHOT_PREFIX + "1.png";

		EngineHost.PressKey(KeyCode.F8);
		EngineHost.Frame();
		EngineHost.ReleaseKey(KeyCode.F8);

		Assert.False(oInterface.activeSelf);
		Assert.False(oVignette.enabled);
		Assert.False(InGUI<PauseFX>().m_bDisplayingFX);
		Assert.False(File.Exists(sFile));
		EngineHost.Frame();
		byte[] aPng = File.ReadAllBytes(sFile);
		Assert.Equal(new byte[] { 137, 80, 78, 71 }, aPng.Take(4));
		Assert.Equal(Screen.width * 2, (aPng[16] << 24) | (aPng[17] << 16) | (aPng[18] << 8) | aPng[19]);
		Assert.False(oInterface.activeSelf);
		EngineHost.Frames(2);
		Assert.True(oInterface.activeSelf);
		Assert.True(oVignette.enabled);

		Press(Scenes.K_VIDEO_CAPTURE);
		Assert.False(oInterface.activeSelf);
		Assert.False(MusicManager.m_sInstance.gameObject.activeSelf);
		Press(Scenes.K_VIDEO_CAPTURE);
		Assert.True(oInterface.activeSelf);
		Assert.True(MusicManager.m_sInstance.gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	// J40: in the demo builds (DemoVideo active) two minutes with no input play the video with the
	// game's sound off; a key brings the game back with its sound and, in game, offers a restart.
	// The scene's demo video (SwitchVersion's) is activated as a demo build's scene holds it: the
	// editor's build switch is not run.
	[Fact]
	public void J40_DemoVideoPlaysAfterTwoIdleMinutesAndOffersARestartOnReturn()
	{
		NewGame();
		DemoVideo oDemoVideo = StartChain.Find<SwitchVersion>().m_oVideoDemo.GetComponent<DemoVideo>();
		Assert.False(oDemoVideo.gameObject.activeSelf);
		oDemoVideo.gameObject.SetActive(true);

		EngineHost.Frames(119 * 60);
		Assert.False(oDemoVideo.m_oVideoPlayer.isPlaying);
		Assert.True(EngineHost.RunUntil(() => oDemoVideo.m_oVideoPlayer.isPlaying, 2 * 60));
		Assert.True(oDemoVideo.m_oVideoPanel.IsShown());
		Assert.True(oDemoVideo.m_oVideoPlayerAudio.isPlaying);
		Assert.Equal(0f, Managers.m_oConfigManager.m_fMusicVolume);
		EngineHost.Frames(60);
		Assert.Equal(Color.white, oDemoVideo.m_oVideoRanderSurfaceImage.color);

		Press(KeyCode.Space);

		Assert.False(oDemoVideo.m_oVideoPanel.IsShown());
		Assert.Equal(1f, Managers.m_oConfigManager.m_fMusicVolume);
		Assert.True(oDemoVideo.m_oMessageBoxPanel.IsShown());
		Assert.Equal(ScriptLocalization.SETTING_RESTART, oDemoVideo.m_oMessageBox.m_oTextTitle.text);
		Assert.True(oDemoVideo.m_oMessageBox.m_oYesButton.activeSelf);
		oDemoVideo.m_oMessageBox.OnCancelBack();
		Assert.False(oDemoVideo.m_oMessageBoxPanel.IsShown());
		Assert.Empty(EngineHost.Errors);
	}

	// J41: letters typed in game: "addmoney" drops the cheat's money at the camera's cell,
	// "addwood" its wood, "norecycle" and "build" toggle their flags, a word that is no code does nothing;
	// "allprecious" and "allother" drop their categories' items.
	[Fact]
	public void J41_TypedCheatCodesDropMoneyAtTheCameraCellAndToggleFlags()
	{
		NewGame();
		CheatCode oCheatCode = InGUI<CheatCode>();
		IntVector2 oCameraCell = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GlobalIngame.m_sFollowCamera.transform.position);
		int iGold = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD);
		int iWood = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL);
		bool bRecycling = ObjectOnMapBuild.m_bRecycling;

		Type("addmoney");
		EngineHost.Frame();

		Assert.Equal(iGold + oCheatCode.m_iCheatCodeMoneyEarned, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Vector3 vCameraCell = GridMap.m_sGridMap.GetCenterCell(oCameraCell);
		Assert.All(ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.GOLD], o => Assert.True(Vector3.Distance(vCameraCell, o.transform.position) < 6f * Scenes.F_CELL_SIZE));
		Type("addwood");
		EngineHost.Frame();
		Assert.Equal(iWood + oCheatCode.m_iCheatCodeResourceEarned, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL));

		Type("norecycle");
		Type("build");
		Assert.Equal(!bRecycling, ObjectOnMapBuild.m_bRecycling);
		Assert.True(DebugManager.m_sDebugManager.m_sDebugInstantBuild);

		Type("addmonkey");
		Type("bulid");
		Type("addwod");
		Assert.Equal(iGold + oCheatCode.m_iCheatCodeMoneyEarned, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Assert.Equal(iWood + oCheatCode.m_iCheatCodeResourceEarned, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL));
		Assert.True(DebugManager.m_sDebugManager.m_sDebugInstantBuild);

		// "allprecious" and "allother" drop 10 of each item of their category (the item table's).
		ObjectOnMapType[] oDropped = ItemsDataBase.Instance.Rows.Where(o => o.Value._ITEM_CATEGORY == ItemCategory.PRECIOUS || o.Value._ITEM_CATEGORY == ItemCategory.OTHER_MATERIAL).Select(o => o.Key).ToArray();
		Assert.Contains(ObjectOnMapType.GOLD_NUGGET, oDropped);
		Assert.Contains(ObjectOnMapType.SPIDER_THREAD, oDropped);
		int[] iBefore = oDropped.Select(InInventory).ToArray();
		Type("allprecious");
		Type("allother");
		EngineHost.Frame();
		Assert.Equal(iBefore.Select(i => i + 10), oDropped.Select(InInventory));
		Assert.Empty(EngineHost.Errors);
	}

	// J41: while the feedback panel is shown, typing a code does nothing (the text goes to the mail).
	[Fact]
	public void J41_CodesAreIgnoredWhileTheFeedbackPanelIsShown()
	{
		NewGame();
		InGUI<CheatCode>().m_oSendFeedbackPanel.Show();

		Type("build");
		Assert.False(DebugManager.m_sDebugManager.m_sDebugInstantBuild);

		InGUI<CheatCode>().m_oSendFeedbackPanel.Hide();
		Type("build");
		Assert.True(DebugManager.m_sDebugManager.m_sDebugInstantBuild);
		Assert.Empty(EngineHost.Errors);
	}

	// J41: "addstartfurniture" drops a basic bench and a victim door, which are no stacks, with
	// the cheat's impulse: both land on the map.
	[Fact]
	public void J41_AddStartFurnitureDropsTheBenchAndTheVictimDoor()
	{
		NewGame();
		Type("addstartfurniture");
		Assert.Empty(EngineHost.Errors);
		Assert.Single(ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.BENCH_BASIC]);
		Assert.Single(ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.DOOR_VICTIM]);
	}

	// J42: the cheat "dbg" shows the debug panel: its time label names the next action, a spawn
	// button for every character type of Show's four ranges (monsters, forest creatures, hunters,
	// visitors) and a button for every event. The spawn buttons of the WEREWOLF, the three
	// monsters last given a MonsterDataBase row (VAMPIRE_DRACULA, CLOWN, SUCCUBUS), a forest
	// creature, a hunter and a victim spawn their character on the map; an event button makes its
	// event happen, the messages' reset clears the player's alerts; the time buttons stop
	// and restart time and put it back to the first day; DeactivateInBuild hides the debug
	// interface at start, its key shows it, the other stops the victim waves.
	[Fact]
	public void J42_DebugButtonsSpawnAMonsterMakeAnEventHappenAndStopTime()
	{
		NewGame();
		DebugPanel oDebugPanel = InGUI<DebugPanel>();
		GameObject oDebugInterface = InGUI<DeactivateInBuild>().m_oGameObjectList[0];
		CharacterType[] aMonsters = new[] { CharacterType.WEREWOLF, CharacterType.VAMPIRE_DRACULA, CharacterType.CLOWN, CharacterType.SUCCUBUS };
		int[] aNbMonsters = aMonsters.Select(e => Monster.m_sMonsterActiveList.Count(m => m.m_eCharacterType == e)).ToArray();

		Type("dbg");
		EngineHost.Frame();

		Assert.True(oDebugPanel.IsShown());
		Assert.Equal("Stop Time", oDebugPanel.m_oTimeStopped.text);
		ButtonSpawnCharacter[] oButtons = oDebugPanel.m_oPanelDisplayRoot.GetComponentsInChildren<ButtonSpawnCharacter>();
		Assert.Equal(Enumerable.Range(1000, 15).Concat(Enumerable.Range(3000, 4)).Concat(Enumerable.Range(2000, 16)).Concat(Enumerable.Range(0, 19)),
			oButtons.Select(o => (int)o.m_eCharacterType));
		ButtonEventHappen[] oEventButtons = oDebugPanel.m_oPanelDisplayRoot.GetComponentsInChildren<ButtonEventHappen>();
		Assert.Equal(GameEventManager.m_sInstance.GetComponentsInChildren<GameEvent>(), oEventButtons.Select(o => o.m_oGameEvent));
		Assert.Empty(EngineHost.Errors);
		int iNbHunter = Hunter.m_sHunter.Count;
		int iNbGeek = Object.FindObjectsOfType<Victim>().Count(v => v.m_eCharacterType == CharacterType.GEEK);

		foreach (CharacterType eType in aMonsters.Concat(new[] { CharacterType.RAT_COMMON, CharacterType.VILLAGER_FORK, CharacterType.GEEK }))
		{
			oButtons.Single(o => o.m_eCharacterType == eType).OnClick();
		}
		EngineHost.Frame();

		Assert.Equal(aNbMonsters.Select(i => i + 1), aMonsters.Select(e => Monster.m_sMonsterActiveList.Count(m => m.m_eCharacterType == e)));
		Assert.Single(ForestCreature.m_sForestCreatureList, c => c.m_eCharacterType == CharacterType.RAT_COMMON);
		Assert.Equal(iNbHunter + 1, Hunter.m_sHunter.Count);
		Assert.Equal(iNbGeek + 1, Object.FindObjectsOfType<Victim>().Count(v => v.m_eCharacterType == CharacterType.GEEK));

		ButtonEventHappen oEventButton = oEventButtons.Single(o => o.m_oGameEvent.name == "EventColonelSkeletonEasy");
		GameEvent oEvent = oEventButton.m_oGameEvent;
		Assert.Equal("Event Colonel Skeleton Easy", oEventButton.GetComponentInChildren<TMPro.TextMeshProUGUI>().text);
		m_oChain.Click(oEventButton, "OnClick", "event");
		Assert.True(oEvent.m_bHasHappen);
		Assert.NotEmpty(UserAlertManager.m_sUserAlertManager.m_oAlertMessage);
		m_oChain.Click(oDebugPanel, "ResetUserMessage", "Reset messages");
		Assert.Empty(UserAlertManager.m_sUserAlertManager.m_oAlertMessage);

		m_oChain.Click(oDebugPanel, "OnClickStopTime", "Stop Time");
		Assert.True(DayNight.m_sDayNight.IsTimeStopped());
		Assert.Equal("Start Time", oDebugPanel.m_oTimeStopped.text);
		EngineHost.Frames(60);
		m_oChain.Click(oDebugPanel, "OnClickResetTime", "Reset Time");
		Assert.Equal(DayNight.FIRST_DAY_TIME, DayNight.m_sDayNight.m_fTimeSinceGameStart);
		m_oChain.Click(oDebugPanel, "OnClickStopTime", "Stop Time");
		Assert.False(DayNight.m_sDayNight.IsTimeStopped());
		Assert.Equal("Stop Time", oDebugPanel.m_oTimeStopped.text);

		Assert.False(oDebugInterface.activeSelf);
		Press(Scenes.K_DEBUG_SWITCH);
		Assert.True(oDebugInterface.activeSelf);
		Press(Scenes.K_STOP_VICTIM_WAVE);
		Assert.False(Object.FindObjectOfType<GlobalIngame>().transform.parent.GetComponentInChildren<VictimWaveManager>(true).gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	// J43: Shift+A puts the team in attack mode, Shift+W back to work, Ctrl+A selects the team,
	// "Next minion" selects one monster after the other, "Demolish tool" switches the demolish
	// tool; Escape closes the top panel only, Return submits the save menu.
	[Fact]
	public void J43_ShortcutsCommandTheTeamAndEscapeAndReturnReachTheTopPanel()
	{
		NewGame();
		MapBuilderInteraction oInteraction = MapBuilderInteraction.m_sMapEditorInteraction;

		Press(KeyCode.LeftShift, KeyCode.A);
		Assert.All(Monster.m_sMonsterActiveList, m => Assert.True(m.m_oCharacterVital.m_bAllTaskStopped));
		Press(KeyCode.RightShift, KeyCode.W);
		Assert.All(Monster.m_sMonsterActiveList, m => Assert.False(m.m_oCharacterVital.m_bAllTaskStopped));

		Press(KeyCode.LeftControl, KeyCode.A);
		Assert.All(Monster.m_sMonsterActiveList, m => Assert.True(IsSelected(m)));
		PressButton("Next minion");
		Monster oFirst = Assert.Single(Monster.m_sMonsterActiveList, IsSelected);
		PressButton("Next minion");
		Monster oSecond = Assert.Single(Monster.m_sMonsterActiveList, IsSelected);
		Assert.NotSame(oFirst, oSecond);

		PressButton("Demolish tool");
		Assert.Equal(MapBuilderInteraction.BuilderState.DEMOLISH, oInteraction.m_oState);
		PressButton("Demolish tool");
		Assert.Equal(MapBuilderInteraction.BuilderState.DEFAULT, oInteraction.m_oState);

		SendFeedbackPanel oFeedbackPanel = InGUI<SendFeedbackPanel>();
		MapFileMenu oMapFileMenu = InGUI<MapFileMenu>();
		oFeedbackPanel.Show();
		m_oChain.Click(oMapFileMenu, "SetSaveMenu", "Save game");
		Press(KeyCode.Escape);
		Assert.False(oMapFileMenu.IsShown());
		Assert.True(oFeedbackPanel.IsShown());
		Press(KeyCode.Escape);
		Assert.False(oFeedbackPanel.IsShown());

		m_oChain.Click(oMapFileMenu, "SetSaveMenu", "Save game");
		oMapFileMenu.m_oFileNameInput.text = "J43";
		m_oChain.Click(oMapFileMenu, "OnFileInputChange", "file name");
		Press(KeyCode.Return);
		Assert.True(File.Exists(Path.Combine(m_sDataPath, "Saves", "J43vers4.json")));
		Assert.Empty(EngineHost.Errors);
	}
}
