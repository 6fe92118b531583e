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
public class MenusTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "menus-" + Guid.NewGuid().ToString("N"));
	readonly StartChain m_oChain = new StartChain(null);

	public MenusTests()
	{
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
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
	// size, with the chosen resources, nests and fog, and no achievements.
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
		Assert.False(Singleton<AchievementManager>.m_sInstance.AchievementsAreEnabled());
		Assert.Empty(EngineHost.Errors);
	}

	// J4: the menu's demo map 1 is not in Resources MapInBuild/, so the game starts on a generated
	// map, as an existing game (no new-game panels), time running; in game, F12 (DemoShortcut)
	// loads demo map 2 the same way. In the main menu the demo keys are off.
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
		Assert.NotEqual(sDemo1MapID, GridMap.m_sGridMap.m_sMapUniqueID);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}
}
