using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// The menus' jobs (J3, J4, J6-J9, J11-J13) on the start program's scenes (start/: Scenes, with
/// start/Scenes.Menus.cs; StartChain boots, starts a new game and saves). Each test runs in its
/// own data folder.
/// </summary>
public class MenusTests : ChainTests
{
	public MenusTests() : base("menus")
	{
		EngineHost.PlayerPrefsFile = Path.Combine(m_sDataPath, "PlayerPrefs.json");
	}

	/// <summary>
	/// The game quit and launched again on the same data folder, up to the main menu.
	/// </summary>
	void Relaunch()
	{
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		EngineHost.PlayerPrefsFile = Path.Combine(m_sDataPath, "PlayerPrefs.json");
		m_oChain = new StartChain(null);
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
	}

	void Click(Component oTarget, string sHandler)
	{
		m_oChain.Click(oTarget, sHandler, sHandler);
	}

	void Click(Component oTarget, string sHandler, int iTimes)
	{
		for (int i = 0; i < iTimes; ++i) Click(oTarget, sHandler);
	}

	bool InGameOnLoadedMap()
	{
		return StartChain.Current is InGameState && MapManager.m_bIsMapLoaded && GlobalTools.m_oFadeAnim.m_fFullScreenAlpha == 0f;
	}

	// J3: the sandbox panel's settings, then "start": a new sandbox game on a map of the chosen
	// size, with the chosen resources, starting items, nests and fog, and no achievements.
	[Fact]
	public void SandboxGameStartsWithTheChosenMapSettings()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		SandboxPanel oSandboxPanel = StartChain.Find<SandboxPanel>();
		Click(oSandboxPanel, "Show");
		Click(oSandboxPanel, "OnGridMapWidthDecrease", 3);
		Click(oSandboxPanel, "OnGridMapHeightIncrease", 4);
		Click(oSandboxPanel, "OnGoldIncrease", 15);
		Click(oSandboxPanel, "OnTreeDecrease", 5);
		Click(oSandboxPanel, "OnSpiderNestIncrease", 3);
		Click(oSandboxPanel, "OnFogOfWarCheckbox");
		ButtonStartEquipment oHelmets = oSandboxPanel.GetComponentsInChildren<ButtonStartEquipment>().Single(o => o.m_eObjectOnMapType == ObjectOnMapType.FOOTBALL_HELMET);
		Click(oHelmets, "OnValueIncrease", 2);
		Assert.Equal("60", oSandboxPanel.m_oMapWidth.text);
		Assert.Equal("120", oSandboxPanel.m_oMapHeight.text);
		Assert.Equal("200%", oSandboxPanel.m_oGoldAmount.text);

		Click(oSandboxPanel, "OnStartGameSelected");
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));

		Assert.Equal(Scenes.S_IN_GAME, SceneManager.GetActiveScene().name);
		Assert.True(SandboxManager.m_bIsActive);
		Assert.True(MapManager.m_bNewGame);
		Assert.Equal(60, GridMap.m_sGridMap.m_iNbWidthSubdiv);
		Assert.Equal(120, GridMap.m_sGridMap.m_iNBHeightSubdiv);
		MapManager oMapManager = MapManager.m_sMapManager;
		Assert.Equal(2f, oMapManager.m_fGoldMultiplier, 3);
		Assert.Equal(0.5f, oMapManager.m_fTreeMultiplier, 3);
		Assert.False(oMapManager.m_bFogOfWar);
		Assert.Equal(5, ObjectOnMap.m_oObjectOnMapList.Count(o => o.GetObjectOnMapType() == ObjectOnMapType.SPIDER_NEST));
		Assert.Equal(20, InInventory(ObjectOnMapType.FOOTBALL_HELMET));
		// The generator seeds 90 gold cells at 1x (its random walk may pass the count by up to 4)
		// and 800 trees per 80x80 cells at 1x (900 on 60x120): half of it at most here, besides
		// its 100 evil trees per 80x80 cells (112 here), which the setting leaves as they are.
		int iGoldCells = 0;
		for (int x = 0; x < 60; ++x)
			for (int y = 0; y < 120; ++y)
				if ((GridMap.m_sGridMap.m_iRockType[x, y] & (int)RockManager.RockType.ROCK_GOLD) != 0) ++iGoldCells;
		Assert.InRange(iGoldCells, 180, 184);
		Assert.InRange(ObjectOnMap.m_oObjectOnMapList.Count(o => o.GetObjectOnMapType() == ObjectOnMapType.TREE), 1, 450 + 112);
		Assert.False(Singleton<AchievementManager>.m_sInstance.AchievementsAreEnabled());
		Assert.Empty(EngineHost.Errors);
	}

	// J4: the menu's demo map 1 is not in Resources MapInBuild/, so the game starts on a generated
	// map, as an existing game (no new-game panels), time running; in game, F12 and F11
	// (DemoShortcut) load demo maps 2 and 1 the same way. In the main menu the demo keys are off.
	[Fact]
	public void DemoMapsMissingFromResourcesFallBackToAGeneratedMap()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		string sMenuMapID = GridMap.m_sGridMap.m_sMapUniqueID;
		EngineHost.PressKey(KeyCode.F11);
		m_oChain.RunFrames(2);
		EngineHost.ReleaseKey(KeyCode.F11);
		Assert.IsType<MainMenuState>(StartChain.Current);

		Click(GlobalIngame.m_sMainMenu, "OnLoadLevelDemo1");
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));
		Assert.Equal(Scenes.S_DEMO_MAP_1, MapManager.m_sMapFileName);
		Assert.False(MapManager.m_bNewGame);
		Assert.Equal(90, GridMap.m_sGridMap.m_iNbWidthSubdiv);
		string sDemo1MapID = GridMap.m_sGridMap.m_sMapUniqueID;
		Assert.NotEqual(sMenuMapID, sDemo1MapID);
		Assert.Contains(ObjectOnMapType.ROAD, ObjectOnMap.m_oObjectOnMapListByType.Keys);
		Assert.False(StartChain.Find<StartGamePanel>().IsShown());
		Assert.Equal(1f, Time.timeScale);

		EngineHost.PressKey(KeyCode.F12);
		m_oChain.RunFrames(2);
		EngineHost.ReleaseKey(KeyCode.F12);
		Assert.IsType<LoadingLevelState>(StartChain.Current);
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));
		Assert.Equal(Scenes.S_DEMO_MAP_2, MapManager.m_sMapFileName);
		string sDemo2MapID = GridMap.m_sGridMap.m_sMapUniqueID;
		Assert.NotEqual(sDemo1MapID, sDemo2MapID);
		Assert.Equal(1f, Time.timeScale);

		EngineHost.PressKey(KeyCode.F11);
		m_oChain.RunFrames(2);
		EngineHost.ReleaseKey(KeyCode.F11);
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));
		Assert.Equal(Scenes.S_DEMO_MAP_1, MapManager.m_sMapFileName);
		Assert.NotEqual(sDemo2MapID, GridMap.m_sGridMap.m_sMapUniqueID);
		Assert.False(StartChain.Find<StartGamePanel>().IsShown());
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// A new game on its map with the team chosen (StartChain's), played for iFrames frames.
	/// </summary>
	void NewGamePlayed(int iFrames)
	{
		NewGame();
		Assert.True(m_oChain.RunFrames(iFrames));
	}

	// J6: the load menu lists the save, a click on it and "Load" (then "Yes": the game in progress
	// would be lost) load it in a new "InGame" scene: the same map, clock and team as saved, paused
	// (the clock stands still). Played on, the team, saved while waiting to wander, wanders on.
	[Fact]
	public void LoadReadsTheSavedGameBackPaused()
	{
		NewGamePlayed(30);
		Assert.True(m_oChain.Save("J6"));
		string sMapID = GridMap.m_sGridMap.m_sMapUniqueID;
		float fSavedTime = (float)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile))["TimeSinceGameStart"];
		CharacterType[] oTeam = Monster.m_sMonsterList.Select(o => o.m_eCharacterType).OrderBy(e => e).ToArray();
		Assert.True(m_oChain.RunFrames(60));
		Assert.True(DayNight.m_sDayNight.m_fTimeSinceGameStart > fSavedTime);

		MapFileMenu oMapFileMenu = StartChain.Find<MapFileMenu>();
		Click(oMapFileMenu, "SetLoadMenu");
		ButtonFile oFile = oMapFileMenu.m_oFileList.m_oItemList.Select(o => o.GetComponent<ButtonFile>()).Single();
		Assert.Equal("J6", oFile.m_oLabel.text);
		Click(oFile, "OnClick");
		Click(oMapFileMenu, "Submit");
		Assert.True(oMapFileMenu.m_oMessageBoxPanel.IsShown());
		Click(oMapFileMenu.m_oMessageBox, "OnOkNextClose");
		Assert.IsType<LoadingLevelState>(StartChain.Current);
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		m_oChain.RunFrames(60);

		Assert.Equal("J6vers4", MapManager.m_sMapFileName);
		Assert.False(MapManager.m_bNewGame);
		Assert.Equal(sMapID, GridMap.m_sGridMap.m_sMapUniqueID);
		// (The frame the game state switches in ran at the saved speed.)
		Assert.InRange(DayNight.m_sDayNight.m_fTimeSinceGameStart, fSavedTime, fSavedTime + 1f / 60f + 1e-4f);
		Assert.Equal(oTeam, Monster.m_sMonsterList.Select(o => o.m_eCharacterType).OrderBy(e => e).ToArray());
		Assert.Equal(0f, Time.timeScale);
		Assert.False(StartChain.Find<StartGamePanel>().IsShown());

		Vector3[] vLoaded = Monster.m_sMonsterList.Select(o => o.transform.position).ToArray();
		Fast();
		Assert.True(m_oChain.RunFrames(600));
		Assert.NotEqual(vLoaded, Monster.m_sMonsterList.Select(o => o.transform.position));
		Assert.Empty(EngineHost.Errors);
	}

	// J6: fresh food saved while it rots rots on, once loaded (enabled, then given its saved
	// data), at the speed it rotted before the save.
	[Fact]
	public void LoadedFoodRotsAtTheSpeedItRottedBeforeTheSave()
	{
		NewGamePlayed(10);
		Inventory.m_sInventory.Drop(20, ObjectOnMapType.FOOD_FLESH, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		Func<ObjectOnMapFood> oFood = () => (ObjectOnMapFood)ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.FOOD_FLESH].Single();
		Fast();
		Assert.True(m_oChain.RunFrames(240));
		float fRotBefore = oFood().m_fPerichingProgress;
		Assert.True(fRotBefore > 0f);
		Assert.True(m_oChain.Save("Food"));
		Click(StartChain.Find<GameOver>(), "LoadLastSave");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		float fLoaded = oFood().m_fPerichingProgress;
		Fast();
		Assert.True(m_oChain.RunFrames(240));
		Assert.InRange(oFood().m_fPerichingProgress - fLoaded, fRotBefore / 2f, fRotBefore + 1e-4f);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// A file of the saves folder written at tWrite, with sName as its name (version added).
	/// </summary>
	string OldSave(string sName, DateTime tWrite)
	{
		string sFile = Path.Combine(MapSaveLoad.GetSaveFilePath(), MapSaveLoad.AddVersionToFileName(sName) + MapSaveLoad.S_EXTENSION_MAP_FILE);
		File.WriteAllText(sFile, "{}");
		File.SetLastWriteTime(sFile, tWrite);
		return sFile;
	}

	// J7: with 2 autosave slots, each interval of the autosave timer writes this map's autosave and
	// deletes this map's older autosaves beyond the 2 newest; another map's autosave and a save of
	// the player's stay. The game over's "load last save" (J6) then loads the newest autosave.
	[Fact]
	public void AutosaveKeepsTheNewestSlotsOfThisMapAndLoadsAsLastSave()
	{
		NewGamePlayed(10);
		string sMapID = GridMap.m_sGridMap.m_sMapUniqueID;
		string sAutoSave = PlayerInfo.m_sPlayerName + "_" + ScriptLocalization.AUTO_SAVE + "_";
		DateTime tNow = DateTime.Now;
		string sOldest = OldSave(sAutoSave + sMapID + "_old1", tNow.AddHours(-3));
		string sOlder = OldSave(sAutoSave + sMapID + "_old2", tNow.AddHours(-2));
		string sOld = OldSave(sAutoSave + sMapID + "_old3", tNow.AddHours(-1));
		string sOtherMap = OldSave(sAutoSave + "OtherMap_old", tNow.AddHours(-4));
		string sPlayerSave = OldSave("MySave", tNow.AddHours(-5));

		// The options: 2 slots (the player's steps); the timer set to a second (the shortest the
		// options give is 2 minutes). Closing the options starts the timer again.
		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Assert.False(GlobalIngame.m_sAutoSave.gameObject.activeSelf);
		Click(oOptionMenu, "AutoSaveMaxDecrease", 4);
		Managers.m_oConfigManager.m_fAutoSaveDeltaTimeSecond = 1f;
		Click(oOptionMenu, "OnOk");
		Assert.True(GlobalIngame.m_sAutoSave.gameObject.activeSelf);
		Func<string[]> oAutoSaves = () => Directory.GetFiles(MapSaveLoad.GetSaveFilePath(), "*" + sMapID + "*.json");
		Assert.True(m_oChain.RunUntil(() => oAutoSaves().Length != 3));

		string sNewAutoSave = Assert.Single(oAutoSaves(), f => !f.EndsWith("_old3vers4.json"));
		Assert.Equal(2, oAutoSaves().Length);
		Assert.True(File.Exists(sOld));
		Assert.False(File.Exists(sOlder));
		Assert.False(File.Exists(sOldest));
		Assert.True(File.Exists(sOtherMap));
		Assert.True(File.Exists(sPlayerSave));
		Assert.Equal(sMapID, (string)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(sNewAutoSave))["m_sMapUniqueID"]);

		// The next interval writes another one (named to the clock's second: a second later) and
		// deletes the oldest beyond the 2 slots.
		System.Threading.Thread.Sleep(1000);
		Assert.True(m_oChain.RunUntil(() => !File.Exists(sOld)));
		string sNewestAutoSave = Assert.Single(oAutoSaves(), f => f != sNewAutoSave);
		Assert.Equal(2, oAutoSaves().Length);

		Click(StartChain.Find<GameOver>(), "LoadLastSave");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		Assert.Equal(Path.GetFileNameWithoutExtension(sNewestAutoSave), MapManager.m_sMapFileName);
		Assert.Equal(sMapID, GridMap.m_sGridMap.m_sMapUniqueID);
		Assert.Equal(0f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	// J8: the options' volume steps set the music playing and a sound playing to the new volume
	// (the track's and the sound's own volume times the manager's times the player's), show it on
	// a 0-10 scale and keep it for the next launch.
	[Fact]
	public void VolumeStepsSetThePlayingMusicAndSoundsAndAreKept()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		m_oChain.RunFrames(200);
		MusicManager oMusicManager = Singleton<MusicManager>.m_sInstance;
		SoundInfo oMusic = oMusicManager.m_oCurrentMusic;
		Assert.NotNull(oMusic);
		Assert.Equal(oMusic.m_oSoundConfiguration.fVolume * oMusicManager.m_fGeneralMusicVolume, oMusic.m_oAudioSource.volume, 4);
		SoundInfo oClick = SoundManager.m_sSoundManager.PlayGameSound(SoundName.MOUSE_CLICK, Vector3.zero);

		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Assert.Equal("10", oOptionMenu.m_oMusicLevel.text);
		Click(oOptionMenu, "MusicDecrease", 3);
		Click(oOptionMenu, "SoundDecrease", 6);
		Click(oOptionMenu, "SoundIncrease");

		Assert.Equal("7", oOptionMenu.m_oMusicLevel.text);
		Assert.Equal("5", oOptionMenu.m_oSoundLevel.text);
		Assert.Equal(0.7f * oMusic.m_oSoundConfiguration.fVolume * oMusicManager.m_fGeneralMusicVolume, oMusic.m_oAudioSource.volume, 4);
		Assert.Equal(0.5f * oClick.m_oSoundConfiguration.fVolume * SoundManager.m_sSoundManager.m_fGeneralSoundVolume, oClick.m_oAudioSource.volume, 4);
		Assert.Empty(EngineHost.Errors);

		Relaunch();
		m_oChain.RunFrames(200);
		Assert.Equal(0.7f, Managers.m_oConfigManager.m_fMusicVolume, 4);
		Assert.Equal(0.5f, Managers.m_oConfigManager.m_fSoundVolume, 4);
		Assert.Equal(0.7f * oMusic.m_oSoundConfiguration.fVolume, Singleton<MusicManager>.m_sInstance.m_oCurrentMusic.m_oAudioSource.volume, 4);
		Assert.Empty(EngineHost.Errors);
	}

	// J8: a victim's scream follows the victim (Victim.DoScareChange); stopped after the victim
	// was destroyed with its pooled source, it leaves the manager's playing sounds, so it holds no
	// place under the cap and no volume refresh reaches the destroyed source.
	[Fact]
	public void AStoppedSoundWhoseObjectWasDestroyedLeavesThePlayingSounds()
	{
		NewGame();
		Victim oVictim = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition)).GetComponent<Victim>();
		SoundInfo oScream = SoundManager.m_sSoundManager.PlayGameSound(SoundName.VICTIM_LITTLE_SCREAM_MEN, oVictim.gameObject);
		Assert.Contains(oScream, SoundManager.m_sSoundManager.m_oSoundOrder);

		UnityEngine.Object.Destroy(oVictim.gameObject);
		m_oChain.RunFrames(1);
		SoundManager.m_sSoundManager.StopSound(oScream);
		Assert.DoesNotContain(oScream, SoundManager.m_sSoundManager.m_oSoundOrder);
		Assert.Empty(EngineHost.Errors);
	}

	// J9: the options' switches turn vsync, the camera's vignette, its shake and the pause effect
	// off, and set 8 autosave slots every 2 minutes (the shortest): each takes effect at once and
	// the next launch starts with them.
	[Fact]
	public void DisplayAndGameplayOptionsTakeEffectAndAreKept()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		Camera oCamera = GlobalIngame.m_sFollowCamera;
		MonoBehaviour oVignette = oCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();
		Assert.Equal(1, QualitySettings.vSyncCount);
		Assert.True(oVignette.enabled);

		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Assert.True(oOptionMenu.m_oVSynchCross.activeSelf);
		foreach (string sSwitch in new[] { "SwitchVSych", "SwitchEffect", "SwitchCameraShacking", "SwitchPauseFX", "SwitchHelpBegin" })
		{
			Click(oOptionMenu, sSwitch);
		}
		Click(oOptionMenu, "AutoSaveMaxIncrease", 2);
		Click(oOptionMenu, "AutoSaveFrequencyDecrease", 10);
		Click(oOptionMenu, "OnOk");

		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.False(oVignette.enabled);
		CameraTremble.m_sCameraTremble.Tremble(10f);
		m_oChain.RunFrames(5);
		Assert.Equal(Vector3.zero, oCamera.GetComponent<CameraPanning>().m_vTremblePosition);
		SpeedMenu oSpeedMenu = Singleton<SpeedMenu>.m_sInstance;
		EngineHost.SetButton("Pause", true);
		m_oChain.RunFrames(2);
		EngineHost.SetButton("Pause", false);
		Assert.Equal(0f, Time.timeScale);
		Assert.False(oSpeedMenu.m_oPauseFX.m_bDisplayingFX);
		Assert.False(oSpeedMenu.m_oPauseFX.VHSEffect.enabled);
		Assert.Empty(EngineHost.Errors);

		Relaunch();
		Assert.Equal(0, QualitySettings.vSyncCount);
		Assert.False(GlobalIngame.m_sFollowCamera.GetComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>().enabled);
		ConfigManager oConfig = Managers.m_oConfigManager;
		Assert.False(oConfig.m_bCameraChacking);
		Assert.False(oConfig.m_bPauseFX);
		Assert.False(oConfig.m_bHelpBegin);
		Assert.Equal(8f, oConfig.m_iAutoSaveMaxSlots);
		Assert.Equal(120f, oConfig.m_fAutoSaveDeltaTimeSecond);
		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		oOptionMenu = StartChain.Find<OptionMenu>();
		Assert.False(oOptionMenu.m_oVSynchCross.activeSelf);
		Assert.False(oOptionMenu.m_oScreenEffectCross.activeSelf);
		Assert.Equal("8", oOptionMenu.m_oAutoSaveMaxNumber.text);
		Assert.Equal("2", oOptionMenu.m_oAutoSaveFrequency.text);
		Assert.Empty(EngineHost.Errors);
	}

	// J11: from the options, "Very hard" in the difficulty panel applies to each monster at once:
	// the normal level's loyalty bonus (+10) gives way to the very hard level's malus (-5) in its
	// mood; the level is saved with the map.
	[Fact]
	public void DifficultyChosenInTheOptionsAppliesToEachMonsterAndIsSaved()
	{
		NewGamePlayed(10);
		Assert.Equal(DifficultyLevel.NORMAL, Singleton<DifficultyManager>.m_sInstance.m_eDifficultyLevel);
		float[] oMoodBefore = Monster.m_sMonsterList.Select(o => o.m_oCharacterMoodManager.m_fMood).ToArray();

		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Click(oOptionMenu, "OnDifficultyClick");
		DifficultyPanel oDifficultyPanel = oOptionMenu.m_oChooseDifficultyPanel;
		Assert.True(oDifficultyPanel.IsShown());
		Click(oDifficultyPanel, "OnVeryHardPressed");
		Assert.False(oDifficultyPanel.IsShown());
		Assert.Null(oDifficultyPanel.m_oOnChooseDone);
		Click(oOptionMenu, "OnOk");
		m_oChain.RunFrames(60);

		Assert.Equal(DifficultyLevel.VERY_HARD, Singleton<DifficultyManager>.m_sInstance.m_eDifficultyLevel);
		float[] oMoodAfter = Monster.m_sMonsterList.Select(o => o.m_oCharacterMoodManager.m_fMood).ToArray();
		Assert.NotEmpty(oMoodAfter);
		for (int i = 0; i < oMoodAfter.Length; ++i)
		{
			Assert.Equal(oMoodBefore[i] - 15f, oMoodAfter[i], 0);
		}
		Assert.True(m_oChain.Save("J11"));
		Assert.Equal((int)DifficultyLevel.VERY_HARD, (int)Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile))["m_eDifficultyLevel"]);
		Assert.Empty(EngineHost.Errors);
	}

	// J12: the speed keys and buttons cycle pause, 1x, 2x and 5x (the pause with its effect and
	// its sign), a full-screen panel pauses the game and ignores the keys until it closes, so does
	// the pause menu, and the game clock can be stopped while time runs.
	[Fact]
	public void SpeedKeysButtonsAndFullScreenPanelsSetTheTimeScale()
	{
		NewGamePlayed(10);
		SpeedMenu oSpeedMenu = Singleton<SpeedMenu>.m_sInstance;
		PressButton("Pause");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(oSpeedMenu.m_oPauseDisplay.activeSelf);
		Assert.Equal(Color.white, oSpeedMenu.m_oPause.color);
		Assert.True(oSpeedMenu.m_oPauseFX.m_bDisplayingFX);
		PressButton("TimeSpeedAccelerate");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(oSpeedMenu.m_oPauseFX.m_bDisplayingFX);
		PressButton("TimeSpeedAccelerate");
		Assert.Equal(2f, Time.timeScale);
		Click(oSpeedMenu, "AccelerateFast");
		m_oChain.RunFrames(1);
		Assert.Equal(5f, Time.timeScale);
		Assert.Equal(Color.white, oSpeedMenu.m_oAccelerateFast.color);
		Assert.Equal(Color.grey, oSpeedMenu.m_oPlay.color);
		PressButton("TimeSpeedDecelerate");
		Assert.Equal(2f, Time.timeScale);

		MapFileMenu oMapFileMenu = StartChain.Find<MapFileMenu>();
		Click(oMapFileMenu, "SetLoadMenu");
		Assert.Equal(0f, Time.timeScale);
		PressButton("Pause");
		PressButton("TimeSpeedAccelerate");
		Assert.Equal(0f, Time.timeScale);
		Assert.False(oSpeedMenu.m_oPauseDisplay.activeSelf);
		Click(oMapFileMenu, "Hide");
		Assert.Equal(2f, Time.timeScale);

		// The pause menu stops time, blocks the game's buttons, dims the game and holds the speed
		// keys; "Resume" gives back the former speed.
		GameUIActions oGameUIActions = StartChain.Find<GameUIActions>();
		Object2DInputEvent oSettingButton = InGUI<OptionMenu>().m_oSettingInputEvent;
		Click(oGameUIActions, "OnPauseClick");
		Assert.IsType<PauseState>(StartChain.Current);
		Assert.True(GlobalIngame.m_sPauseMenu.activeSelf);
		Assert.False(oSettingButton.m_nInputActivate);
		PressButton("Pause");
		PressButton("TimeSpeedAccelerate");
		Assert.Equal(0f, Time.timeScale);
		m_oChain.RunFrames(40);
		Assert.Equal(GlobalTools.m_oFadeAnim.m_fBehindMenuAlphaMax, GlobalTools.m_oFadeAnim.m_fBehindMenuAlpha);
		Click(oGameUIActions, "OnResumeClick");
		Assert.IsType<InGameState>(StartChain.Current);
		Assert.Equal(2f, Time.timeScale);
		Assert.False(GlobalIngame.m_sPauseMenu.activeSelf);
		Assert.True(oSettingButton.m_nInputActivate);

		DayNight oDayNight = DayNight.m_sDayNight;
		oDayNight.SwitchStopTime();
		float fClock = oDayNight.m_fTimeSinceGameStart;
		m_oChain.RunFrames(10);
		Assert.Equal(fClock, oDayNight.m_fTimeSinceGameStart);
		oDayNight.SwitchStopTime();
		m_oChain.RunFrames(10);
		Assert.Equal(fClock + 10 * 2f / 60f, oDayNight.m_fTimeSinceGameStart, 3);
		Assert.Empty(EngineHost.Errors);
	}

	// J13: the pause menu's "Restart" asks in the confirm box ("Cancel" keeps the game paused),
	// and so do the options' (in their message box); each "Yes" starts a new game on a new map.
	// The game menu's "Quit" goes back to the scene "MainMenu" and its menu; the menu's "Exit" quits.
	[Fact]
	public void RestartStartsANewGameAndQuitGoesBackToTheMenuThenExits()
	{
		NewGamePlayed(10);
		string sMapID = GridMap.m_sGridMap.m_sMapUniqueID;
		GameUIActions oGameUIActions = StartChain.Find<GameUIActions>();
		ConfirmBox oConfirmBox = InGUI<ConfirmBox>();
		Click(oGameUIActions, "OnPauseClick");
		Click(oGameUIActions, "OnRestartClick");
		Assert.True(oConfirmBox.gameObject.activeInHierarchy);
		Assert.Equal("Any progress will be lost. Continue?", oConfirmBox.m_oText.text);
		Click(oConfirmBox, "OnCancelClick");
		Assert.False(oConfirmBox.gameObject.activeInHierarchy);
		Assert.IsType<PauseState>(StartChain.Current);
		Click(oGameUIActions, "OnRestartClick");
		Assert.True(oConfirmBox.gameObject.activeInHierarchy);
		Click(oConfirmBox, "OnOkClick");
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));
		Assert.NotEqual(sMapID, GridMap.m_sGridMap.m_sMapUniqueID);

		sMapID = GridMap.m_sGridMap.m_sMapUniqueID;
		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Click(oOptionMenu, "OnRestart");
		Assert.True(oOptionMenu.m_oMessageBoxPanel.IsShown());
		Assert.IsType<InGameState>(StartChain.Current);
		Click(oOptionMenu.m_oMessageBox, "OnOkNextClose");
		Assert.IsType<LoadingLevelState>(StartChain.Current);
		Assert.True(m_oChain.RunUntil(InGameOnLoadedMap));
		Assert.True(MapManager.m_bNewGame);
		Assert.NotEqual(sMapID, GridMap.m_sGridMap.m_sMapUniqueID);
		Assert.True(StartChain.Find<StartGamePanel>().IsShown());
		Assert.Empty(Monster.m_sMonsterList);

		Click(StartChain.Find<GameUIActions>(), "OnQuitClick");
		Assert.True(m_oChain.RunToMainMenu());
		Assert.Equal(Scenes.S_MAIN_MENU, SceneManager.GetActiveScene().name);
		Assert.True(GlobalIngame.m_sMainMenu.IsShown());
		Assert.False(MapManager.m_bNewGame);

		Click(GlobalIngame.m_sMainMenu, "OnExitDestop");
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(EngineHost.Errors);
	}

	// J13: the options' "Quit" asks first: "No" keeps the game, "Yes" quits; their "Main menu"
	// asks in the same box, shown again, and after "Yes" shows the menu over the scene "InGame";
	// the scene "EndScreen" (its state listening to the credits) goes back to the scene "MainMenu".
	[Fact]
	public void OptionsQuitAsksFirstAndMainMenuAndEndScreenGoBackToTheMenu()
	{
		NewGamePlayed(10);
		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		OptionMenu oOptionMenu = StartChain.Find<OptionMenu>();
		Click(oOptionMenu, "OnQuitClick");
		Click(oOptionMenu.m_oMessageBox, "OnCancelBack");
		Assert.False(oOptionMenu.m_oMessageBoxPanel.IsShown());
		m_oChain.RunFrames(2);
		Assert.False(EngineHost.QuitRequested);

		Click(oOptionMenu, "OnMainMenuClick");
		Assert.True(oOptionMenu.m_oMessageBox.gameObject.activeInHierarchy);
		Click(oOptionMenu.m_oMessageBox, "OnOkNextClose");
		Assert.True(m_oChain.RunToMainMenu());
		Assert.Equal(Scenes.S_IN_GAME, SceneManager.GetActiveScene().name);
		Assert.True(GlobalIngame.m_sMainMenu.IsShown());
		Assert.False(MapManager.m_bNewGame);
		Assert.False(GlobalIngame.m_sAutoSave.gameObject.activeSelf);

		Click(StartChain.Find<GameUIActions>(), "OnGoToRobotBoss");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is EndScreenState));
		Assert.Equal(Scenes.S_END_SCREEN, SceneManager.GetActiveScene().name);
		Assert.NotNull(CinematicClick.m_oCinemtaicList[0].m_oOnCinematicClickEnd);
		Assert.NotNull(StartChain.Find<QuitApplication>());
		Click(StartChain.Find<EndScreenAction>(), "BackMainMenu");
		Assert.IsType<LoadingLevelState>(StartChain.Current);
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is MainMenuState && SceneManager.GetActiveScene().name == Scenes.S_MAIN_MENU));

		Click(StartChain.Find<MainMenuUIAction>(), "OnOption");
		oOptionMenu = StartChain.Find<OptionMenu>();
		Click(oOptionMenu, "OnQuitClick");
		Click(oOptionMenu.m_oMessageBox, "OnOkNextClose");
		Assert.True(EngineHost.QuitRequested);
		Assert.Empty(EngineHost.Errors);
	}

	// The load menu lists the saves the game can load (version 3 and up), newest first, by name
	// without the version; "Load" with no file chosen only asks for one.
	[Fact]
	public void LoadMenuListsLoadableSavesNewestFirstAndNeedsAChoice()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		DateTime tNow = DateTime.Now;
		foreach (var oSave in new[] { ("Older", "vers3", -2), ("Newer", "vers4", -1), ("Ancient", "vers2", 0), ("NoTag", "", 0) })
		{
			string sFile = Path.Combine(MapSaveLoad.GetSaveFilePath(), oSave.Item1 + oSave.Item2 + MapSaveLoad.S_EXTENSION_MAP_FILE);
			File.WriteAllText(sFile, "{}");
			File.SetLastWriteTime(sFile, tNow.AddHours(oSave.Item3));
		}

		MapFileMenu oMapFileMenu = StartChain.Find<MapFileMenu>();
		Click(oMapFileMenu, "SetLoadMenu");
		Assert.Equal(new[] { "Newer", "Older" }, oMapFileMenu.m_oFileList.m_oItemList.Select(o => o.GetComponent<ButtonFile>().m_oLabel.text));
		Click(oMapFileMenu, "Submit");
		Assert.True(oMapFileMenu.m_oMessageBoxPanel.IsShown());
		Assert.Equal(ScriptLocalization.SETTING_LOAD_SELECTI_A_FILE, oMapFileMenu.m_oMessageBox.m_oTextDescription.text);
		Click(oMapFileMenu.m_oMessageBox, "OnOkNextClose");
		Assert.False(oMapFileMenu.m_oMessageBoxPanel.IsShown());
		Assert.True(oMapFileMenu.IsShown());
		Assert.IsType<MainMenuState>(StartChain.Current);
		Assert.Empty(EngineHost.Errors);
	}
}
