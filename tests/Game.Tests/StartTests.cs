using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>
/// Scenes.Reset gives the game's flags back the values they had when it was first used: it is
/// first used here, as this assembly loads, before any test runs the game's code.
/// </summary>
static class StartModule
{
	[System.Runtime.CompilerServices.ModuleInitializer]
	internal static void Init()
	{
		Scenes.Reset();
	}
}

/// <summary>
/// A test class whose tests play the game through the start program (start/: Scenes, StartChain),
/// each in its own data folder (the temp folder's sArea-guid), with a fresh engine world and the
/// game's statics back to their start before and after; and the player's steps the areas' tests
/// share.
/// </summary>
public abstract class ChainTests : IDisposable
{
	protected readonly string m_sDataPath;
	protected StartChain m_oChain = new StartChain(null);

	/// <summary>
	/// The frames NewGame gives the chain in all (StartChain.m_iFrameLimit).
	/// </summary>
	readonly int m_iGameFrameLimit;

	protected ChainTests(string sArea, int iGameFrameLimit = StartChain.I_DEFAULT_FRAME_LIMIT)
	{
		m_iGameFrameLimit = iGameFrameLimit;
		m_sDataPath = Path.Combine(Path.GetTempPath(), sArea + "-" + Guid.NewGuid().ToString("N"));
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
	}

	/// <summary>
	/// A new story game from the main menu: its start team on the map, time running.
	/// </summary>
	protected void NewGame()
	{
		m_oChain.m_iFrameLimit = m_iGameFrameLimit;
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu(), string.Join("\n", EngineHost.Errors));
		Assert.True(m_oChain.NewGame(), string.Join("\n", EngineHost.Errors));
	}

	/// <summary>
	/// A component of the scene's interface, shown or not.
	/// </summary>
	protected static T InGUI<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<GlobalIngame>().GetComponentInChildren<T>(true);
	}

	protected static int InInventory(ObjectOnMapType eType)
	{
		return Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eType);
	}

	/// <summary>
	/// The food the team's first monster prefers, in the kind that keeps (what a new game gives).
	/// </summary>
	protected static ObjectOnMapType TeamFood()
	{
		return FoodManager.m_sInstance.GetNotPerichable(Monster.m_sMonsterActiveList.First().m_oCharacterCarac.m_oFoodEatPrefer[0]);
	}

	/// <summary>
	/// A tap on the input zone oInput: the handler it names, on the script it names.
	/// </summary>
	protected void Tap(Object2DInputEvent oInput, string sButton)
	{
		m_oChain.Click(oInput.scriptWithMethodToInvokeOnTap, oInput.methodToInvokeOnTap, sButton);
	}

	/// <summary>
	/// A building of eType set on oCell as the player sets it, the cheat "build" on: its build
	/// menu button, a click on the cell, a right click to leave the placing.
	/// </summary>
	protected static T Build<T>(ObjectOnMapType eType, IntVector2 oCell) where T : ObjectOnMapBuild
	{
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Scenes.BuildButton(eType).OnClick();
		BuildingTests.ClickOn(oCell);
		RightClick();
		return GridMap.m_sGridMap.GetObjectOnMapList<T>(oCell).Single(o => o.GetObjectOnMapType() == eType);
	}

	/// <summary>
	/// The speed menu's fast button (SpeedMenu.AccelerateFast).
	/// </summary>
	protected void Fast()
	{
		m_oChain.Click(StartChain.Find<SpeedMenu>(), "AccelerateFast", "fast");
	}

	/// <summary>
	/// The player presses and releases the input button sButton (an axis of the input settings).
	/// </summary>
	protected void PressButton(string sButton)
	{
		EngineHost.SetButton(sButton, true);
		m_oChain.RunFrames(1);
		EngineHost.SetButton(sButton, false);
		m_oChain.RunFrames(1);
	}

	/// <summary>
	/// The mouse over vWorld (seen by the player's camera); a frame lets InputManager read it.
	/// </summary>
	internal static void MouseOn(Vector3 vWorld)
	{
		EngineHost.SetMouse(MapBuilderInteraction.m_sMapEditorInteraction.m_oPlayerCamera.WorldToScreenPoint(vWorld));
		EngineHost.Frame();
	}

	/// <summary>
	/// The right mouse button pressed then released, a frame each (InputManager's right click
	/// callback: it leaves a mode, or orders the selection); at vWorld, the mouse put there first.
	/// </summary>
	internal static void RightClick()
	{
		EngineHost.SetMouseButton(1, true);
		EngineHost.Frame();
		EngineHost.SetMouseButton(1, false);
		EngineHost.Frame();
	}

	internal static void RightClick(Vector3 vWorld)
	{
		MouseOn(vWorld);
		RightClick();
	}
}

/// <summary>
/// The start chain, through the start program's own code (start/: Scenes, StartChain): boot to the
/// main menu (J1), a new story game (J2), a save (J5), and the whole chain for fewer frames. Each
/// runs in its own data folder.
/// </summary>
public class StartTests : ChainTests
{
	public StartTests() : base("start")
	{
	}

	// The start program's chain, from the boot scene to the quit, with a short game: the
	// save is written and the game quits, with no error on the way.
	[Fact]
	public void TheStartChainRunsFromBootToSaveAndQuit()
	{
		Assert.True(m_oChain.Play(700));
		Assert.True(EngineHost.QuitRequested);
		Assert.True(File.Exists(m_oChain.m_sSavedFile));
		Assert.Empty(EngineHost.Errors);
	}

	// J1: GameStateManager starts LogoIntroState, whose logo ends in a level switch to the scene
	// "MainMenu" and MainMenuState: the menu panel is shown over a generated menu map.
	[Fact]
	public void BootReachesTheMainMenuOverItsMap()
	{
		m_oChain.Boot();
		EngineHost.Frame();
		Assert.IsType<LogoIntroState>(StartChain.Current);
		Assert.True(GlobalGameObject.m_oObjects[(int)GameObjectIndex.DalveRelGO].activeSelf);

		Assert.True(m_oChain.RunToMainMenu());
		Assert.IsType<MainMenuState>(StartChain.Current);
		Assert.Equal(Scenes.S_MAIN_MENU, SceneManager.GetActiveScene().name);
		Assert.True(GlobalIngame.m_sMainMenu.IsShown());
		Assert.True(MapManager.m_bIsMapLoaded);
		Assert.Equal(90, GridMap.m_sGridMap.m_iNbWidthSubdiv);
		Assert.Contains(ObjectOnMapType.ROAD, ObjectOnMap.m_oObjectOnMapListByType.Keys);
		Assert.False(GlobalIngame.m_sAutoSave.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	// J2: the menu's "New game" loads the scene "InGame" with a new 90x90 map; the new-game panels
	// lead to the start team, whose monsters stand near the start cell with their food dropped
	// there, and time runs.
	[Fact]
	public void NewGamePutsTheChosenTeamOnAGeneratedMap()
	{
		NewGame();

		Assert.IsType<InGameState>(StartChain.Current);
		Assert.Equal(Scenes.S_IN_GAME, SceneManager.GetActiveScene().name);
		Assert.True(MapManager.m_bNewGame);
		Assert.Equal(90, GridMap.m_sGridMap.m_iNbWidthSubdiv);
		Assert.Equal(90, GridMap.m_sGridMap.m_iNBHeightSubdiv);
		Assert.Equal(TeamSlotManager.m_sInstance.m_iNbTotalSlot, Monster.m_sMonsterActiveList.Count);
		Vector3 vStart = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition);
		foreach (Monster oMonster in Monster.m_sMonsterActiveList)
		{
			Assert.Equal(Character.CharacterSituation.ON_MAP, oMonster.GetSituation());
			Assert.True(Vector3.Distance(vStart, oMonster.transform.position) < 3f * Scenes.F_CELL_SIZE);
		}
		Assert.True(InInventory(TeamFood()) > 0);
		Assert.False(GlobalIngame.m_sMainMenu.IsShown());
		Assert.Equal(1f, Time.timeScale);
		Assert.Empty(EngineHost.Errors);
	}

	// J5: MapFileMenu's save writes one JSON file under dataPath/Saves, named with the version,
	// holding the version, the grid, the map's objects and the team.
	[Fact]
	public void SaveWritesTheGameUnderTheSavesFolder()
	{
		NewGame();
		Assert.True(m_oChain.Save("J5"));

		string sFile = Path.Combine(m_sDataPath, "Saves", "J5vers4.json");
		Assert.Equal(Path.GetFullPath(sFile), m_oChain.m_sSavedFile);
		JObject oSave = JObject.Parse(File.ReadAllText(sFile));
		Assert.Equal(4, (int)oSave["Version"]);
		Assert.Equal(90, (int)oSave["GridWidth"]);
		Assert.Equal(GridMap.m_sGridMap.m_sMapUniqueID, (string)oSave["m_sMapUniqueID"]);
		Assert.Equal(ObjectOnMap.m_oObjectOnMapList.Count, ((JArray)oSave["ObjectOnMap"]).Count);
		Assert.Equal(Monster.m_sMonsterList.Count, ((JArray)oSave["MonsterList"]).Count);
		Assert.Empty(EngineHost.Errors);
	}
}
