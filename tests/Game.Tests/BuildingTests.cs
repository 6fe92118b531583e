using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

/// <summary>
/// Building on the map (issue 18, group B): placing an object (J14), floors, walls, doors and
/// rooms (J15), demolish and cancel (J16), harvest and work zones (J17), map generation, the map
/// editor toggle and map file names (J18). Each plays on the scene "InGame" of the start program
/// with a small generated map (30 x 30, the generator's default seed); the player's input is the
/// mouse set on the engine stand-in (InputManager reads it) and the handlers the map's input
/// zones call (MapBuilderInteraction's tap, press, click and release), as the build menu's
/// buttons call theirs.
/// </summary>
public class BuildingTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "building-" + Guid.NewGuid().ToString("N"));

	public BuildingTests()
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

	// ---------------------------------------------------------------------------------------------
	// The boot scene with InGameState first and the scene "InGame" built: its first frame starts
	// the map (a new iSize x iSize map from the generator's seed).
	static void InGame(int iSize = 30)
	{
		Scenes.Register();
		Scenes.BuildBoot(typeof(InGameState));
		Scenes.BuildInGame();
		MapManager.m_sMapManager.m_iRandomMapWitdth = iSize;
		MapManager.m_sMapManager.m_iRandomMapHeight = iSize;
		((MapGeneratorRandom)MapManager.m_sMapManager.m_oMapGenerator).m_bUseDefaultSeed = true;
		EngineHost.Frames(3);
		Assert.True(MapManager.m_bIsMapLoaded);
	}

	// A monster of the player's at the start cell, given the task group eGroup as the task
	// panel's switch does (TaskItem: CharacterAI.SetTaskUserActive). It is hired as the new-game
	// panel hires the team, the game over held back meanwhile.
	static Monster Worker(TaskManager.TaskGroupType eGroup)
	{
		GameOver.bActivate = false;
		Monster oMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CryptBase.Instance.GRYPT_CONFIG._DefaultMonster[0], GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition), true).GetComponent<Monster>();
		GameOver.bActivate = true;
		oMonster.m_oCharaterAI.SetTaskUserActive(eGroup, true);
		return oMonster;
	}

	static MapBuilderInteraction Map
	{
		get { return MapBuilderInteraction.m_sMapEditorInteraction; }
	}

	// What the map's input zones call on MapBuilderInteraction (Object2DInputEvent's tap, press,
	// click and release callbacks).
	static void MapInput(string sHandler)
	{
		typeof(MapBuilderInteraction).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Map, new object[] { Map.m_oInputFullScreen });
	}

	// The mouse over the centre of oCell; a frame lets InputManager read it.
	static void MouseOn(IntVector2 oCell)
	{
		EngineHost.SetMouse(Map.m_oPlayerCamera.WorldToScreenPoint(GridMap.m_sGridMap.GetCenterCell(oCell)));
		EngineHost.Frame();
	}

	// A click on oCell: tap, then click and release on the same cell.
	static void ClickOn(IntVector2 oCell)
	{
		MouseOn(oCell);
		MapInput("OnTapEditorZone");
		EngineHost.Frame();
		MapInput("OnClickEditorZone");
		MapInput("OnReleaseEditorZone");
	}

	// A drag from oFrom to oTo: tap, press held while the mouse moves, release.
	static void Drag(IntVector2 oFrom, IntVector2 oTo)
	{
		MouseOn(oFrom);
		MapInput("OnTapEditorZone");
		MouseOn(oTo);
		MapInput("OnPressedEditorZone");
		EngineHost.Frame();
		MapInput("OnReleaseEditorZone");
	}

	// The right mouse button, which leaves a mode (InputManager's right click callback).
	static void RightClick()
	{
		EngineHost.SetMouseButton(1, true);
		EngineHost.Frame();
		EngineHost.SetMouseButton(1, false);
		EngineHost.Frame();
	}

	// The cell nearest the start cell whose iWidth x iHeight area (right and down from it) lets
	// each of eTypes be set on every cell.
	static IntVector2 FreeArea(int iWidth, int iHeight, params ObjectOnMapType[] eTypes)
	{
		GridMap oGrid = GridMap.m_sGridMap;
		IntVector2 oStart = oGrid.m_oCharacterStartPosition;
		for (int iRadius = 1; iRadius < oGrid.m_iNbWidthSubdiv; iRadius++)
		{
			for (int x = oStart.x - iRadius; x <= oStart.x + iRadius; x++)
			{
				for (int y = oStart.y - iRadius; y <= oStart.y + iRadius; y++)
				{
					bool bFree = true;
					for (int i = 0; i < iWidth && bFree; i++)
					{
						for (int j = 0; j < iHeight && bFree; j++)
						{
							foreach (ObjectOnMapType eType in eTypes)
							{
								ObjectOnMapGrid oPrototype = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)eType).GetComponent<ObjectOnMapGrid>();
								bFree &= oGrid.IsValidGridCoordinate(x + i, y - j) && oPrototype.CanSet(x + i, y - j);
							}
						}
					}
					if (bFree) return new IntVector2(x, y);
				}
			}
		}
		throw new InvalidOperationException("no free area near the start");
	}

	static IntVector2 Cell(IntVector2 oOrigin, int iRight, int iDown)
	{
		return new IntVector2(oOrigin.x + iRight, oOrigin.y - iDown);
	}

	static int InInventory(ObjectOnMapType eType)
	{
		return Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eType);
	}

	// ---------------------------------------------------------------------------------------------
	// J14: the build menu's button for a flower enters placement; a click on a free cell leaves a
	// blueprint there with its build task; a worker given the build group walks to it and builds
	// it: the flower stands on the grid, finished, and the task is gone. The stone fountain, which
	// a research unlocks, is refused. (No price: the item table gives none, so every build is
	// affordable and an unaffordable build cannot be shown.)
	[Fact]
	public void J14_TheBuildMenuPlacesABlueprintThatAWorkerBuilds()
	{
		InGame();
		Monster oWorker = Worker(TaskManager.TaskGroupType.FIRST_TYPE);

		Assert.True(ResearchManager.m_sResearchManager.IsLock(ObjectOnMapType.FOUNTAIN_STONE));
		Scenes.BuildButton(ObjectOnMapType.FOUNTAIN_STONE).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.DEFAULT, Map.m_oState);

		Scenes.BuildButton(ObjectOnMapType.FLOWER).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP, Map.m_oState);
		IntVector2 oCell = FreeArea(1, 1, ObjectOnMapType.FLOWER);
		ClickOn(oCell);
		ObjectOnMapBuildGround oFlower = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell);
		Assert.NotNull(oFlower);
		Assert.Equal(ObjectOnMapType.FLOWER, oFlower.GetObjectOnMapType());
		Assert.False(oFlower.IsBuildFinish());
		Assert.NotEqual(-1, ToDoCraftBuild.m_sToDoCraftBuild.GetTaskIDForBluild(oFlower));

		Assert.True(EngineHost.RunUntil(() => oFlower.IsBuildFinish(), 1200));
		Assert.Equal(ObjectOnMapDisplayType.ON_MAP, oFlower.m_oTypeDisplay);
		Assert.Same(oFlower, GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell));
		Assert.Empty(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);
		Assert.True(Vector3.Distance(oWorker.transform.position, oFlower.GetCenterWorldPos()) < 2f * Scenes.F_CELL_SIZE);
		Assert.Empty(EngineHost.Errors);
	}
}
