using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Building on the map: placing an object (J14), floors, walls, doors and
/// rooms (J15), demolish and cancel (J16), harvest and work zones (J17), map generation, the map
/// editor toggle and map file names (J18). Each plays on the scene "InGame" of the start program
/// with a small generated map (30 x 30, the generator's default seed); the player's input is the
/// mouse set on the engine stand-in (InputManager reads it, the map's input zones call
/// MapBuilderInteraction's tap, press, click and release), and the handlers the build menu's
/// buttons and the tools call.
/// </summary>
public class BuildingTests : ChainTests
{
	public BuildingTests() : base("building")
	{
	}

	// ---------------------------------------------------------------------------------------------
	// The boot scene with InGameState first and the scene "InGame" built: its first frame starts
	// the map (MapManager.StartMap: the file MapManager.m_sMapFileName names, or else a new
	// iSize x iSize map from the generator's seed, its default or iSeed).
	static void InGame(int iSize = 30, int iSeed = -1)
	{
		Scenes.Register();
		Scenes.BuildBoot(typeof(InGameState));
		Scenes.BuildInGame();
		MapManager.m_sMapManager.m_iRandomMapWitdth = iSize;
		MapManager.m_sMapManager.m_iRandomMapHeight = iSize;
		MapGeneratorRandom oGenerator = (MapGeneratorRandom)MapManager.m_sMapManager.m_oMapGenerator;
		oGenerator.m_bUseDefaultSeed = true;
		if (iSeed != -1) oGenerator.m_iDefaultSeed = iSeed;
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

	internal static MapBuilderInteraction Map
	{
		get { return MapBuilderInteraction.m_sMapEditorInteraction; }
	}

	// Where the centre of oCell is on the screen (seen by the player's camera).
	static Vector3 OnScreen(IntVector2 oCell)
	{
		return Map.m_oPlayerCamera.WorldToScreenPoint(GridMap.m_sGridMap.GetCenterCell(oCell));
	}

	// Where oWidget of the interface is on the screen (seen by the GUI camera).
	static Vector3 OnScreen(Component oWidget)
	{
		return Map.m_oGUICamera.WorldToScreenPoint(oWidget.transform.position);
	}

	// A click through the input device on oCell (or vWorld, or vScreen): the mouse there a frame
	// (the placing's preview follows it), the left button pressed a frame (the map's zones tap),
	// then released (click and release).
	internal static void ClickOn(IntVector2 oCell)
	{
		ClickOnScreen(OnScreen(oCell));
	}

	static void ClickOn(Vector3 vWorld)
	{
		ClickOnScreen(Map.m_oPlayerCamera.WorldToScreenPoint(vWorld));
	}

	static void ClickOnScreen(Vector3 vScreen)
	{
		EngineHost.SetMouse(vScreen);
		EngineHost.Frame();
		LeftButton(true);
		LeftButton(false);
	}

	static void LeftButton(bool bPressed)
	{
		EngineHost.SetMouseButton(0, bPressed);
		EngineHost.Frame();
	}

	// A drag from oFrom to oTo: pressed at oFrom (tap), held while the mouse moves to oTo
	// (press), released there.
	internal static void Drag(IntVector2 oFrom, IntVector2 oTo)
	{
		EngineHost.SetMouse(OnScreen(oFrom));
		EngineHost.Frame();
		LeftButton(true);
		EngineHost.SetMouse(OnScreen(oTo));
		EngineHost.Frame();
		LeftButton(false);
	}

	// The cell nearest the start cell whose iWidth x iHeight area (right and down from it) lets
	// each of eTypes be set on every cell.
	internal static IntVector2 FreeArea(int iWidth, int iHeight, params ObjectOnMapType[] eTypes)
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

	internal static IntVector2 Cell(IntVector2 oOrigin, int iRight, int iDown)
	{
		return new IntVector2(oOrigin.x + iRight, oOrigin.y - iDown);
	}

	// ---------------------------------------------------------------------------------------------
	// J14: the build menu's button for a flower enters placement; a click on a free cell leaves a
	// blueprint there with its build task; a worker given the build group walks to it and builds
	// it: the flower stands on the grid, finished, and the task is gone. The stone fountain, which
	// a research (DECORATION_ADVANCE) unlocks, is refused until that research is done. The
	// flower's price (the item table's: stone) is refused while the stones are missing and spent
	// once they are dropped.
	[Fact]
	public void J14_TheBuildMenuPlacesABlueprintThatAWorkerBuilds()
	{
		InGame();
		Monster oWorker = Worker(TaskManager.TaskGroupType.FIRST_TYPE);

		Assert.True(ResearchManager.m_sResearchManager.IsLock(ObjectOnMapType.FOUNTAIN_STONE));
		Scenes.BuildButton(ObjectOnMapType.FOUNTAIN_STONE).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.DEFAULT, Map.m_oState);
		ResearchManager.SetResearchDone(ResearchType.DECORATION_ADVANCE);
		Scenes.BuildButton(ObjectOnMapType.FOUNTAIN_STONE).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP, Map.m_oState);
		RightClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.DEFAULT, Map.m_oState);

		int iPrice = FlowerPrice();
		Assert.Equal(0, InInventory(ObjectOnMapType.STONE));
		Scenes.BuildButton(ObjectOnMapType.FLOWER).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP, Map.m_oState);
		IntVector2 oCell = FreeArea(1, 1, ObjectOnMapType.FLOWER);
		ClickOn(oCell);
		RightClick();
		ObjectOnMapBuildGround oFlower = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell);
		Assert.NotNull(oFlower);
		Assert.Equal(ObjectOnMapType.FLOWER, oFlower.GetObjectOnMapType());
		Assert.False(oFlower.IsBuildFinish());
		int iTask = ToDoCraftBuild.m_sToDoCraftBuild.GetTaskIDForBluild(oFlower);
		Assert.NotEqual(-1, iTask);

		// Unaffordable: the worker leaves the task (ToDoTaskCraftBuild.CanBeDone), and an order on
		// the blueprint is refused with the "can't afford" text (ON_BUILD).
		EngineHost.Frames(300);
		Assert.Equal(0f, oFlower.m_fPercentageBuild);
		Assert.False(ToDoCraftBuild.m_sToDoCraftBuild.GetTaskFromId(iTask).CanBeDone(oWorker));
		Map.AddSelectMonster(oWorker);
		RightClick(oFlower.GetCenterWorldPos());
		if (ActionsMenu.m_sActionMenu.isActiveAndEnabled)
		{
			// Something else lies there too: the menu offers the build.
			string sBuild = Map.GetActionTypeTargetName(ActionTargetType.ON_BUILD);
			m_oChain.Click(ActionsMenu.m_sActionMenu.m_oActionMenuItemList.First(o => o.isActiveAndEnabled && o.m_oActionText == sBuild), "OnClick", sBuild);
		}
		Assert.False(oWorker.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder is TaskWatchCraftBuild);
		Assert.Contains(UnityEngine.Object.FindObjectsOfType<TMPro.TextMeshProUGUI>(), t => t.text == ScriptLocalization.GUI_FEEDBACK_CAN_T_AFFORD);
		Map.ClearSelection();

		// With one stone more than the price the worker fetches the price and builds: it is spent.
		Inventory.m_sInventory.Drop(iPrice + 1, ObjectOnMapType.STONE, Cell(oCell, 2, 0), 0f);
		Assert.True(EngineHost.RunUntil(() => oFlower.IsBuildFinish(), 1800));
		Assert.Equal(1, InInventory(ObjectOnMapType.STONE));
		Assert.Equal(ObjectOnMapDisplayType.ON_MAP, oFlower.m_oTypeDisplay);
		Assert.Same(oFlower, GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell));
		Assert.Empty(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);
		Assert.True(Vector3.Distance(oWorker.transform.position, oFlower.GetCenterWorldPos()) < 2f * Scenes.F_CELL_SIZE);
		Assert.Empty(EngineHost.Errors);
	}

	// The stones the flower costs (CraftManager's recipe, from the item table's row).
	static int FlowerPrice()
	{
		CraftManager.m_sInstance.Init();
		int iPrice = CraftManager.m_sInstance.m_oObjectReceipe[ObjectOnMapType.FLOWER].m_fCraftNeed.GetNbOnjectOnMap(ObjectOnMapType.STONE);
		Assert.True(iPrice > 0);
		return iPrice;
	}

	// The label RoomManager shows over oRoom (RoomTypeGUI, at the room's centre).
	static RoomTypeGUI Label(RoomManager.Room oRoom)
	{
		return UnityEngine.Object.FindObjectsOfType<RoomTypeGUI>().First(l => l.transform.position == oRoom.GetCenter());
	}

	// J15: a floor dragged over 3 x 3 cells forms a room, open and not small; a floor dragged
	// apart forms a second one; a monster's bed built in the first types it a bedroom, which its
	// label shows; the floor between joins them into one room keeping the type; walls dragged
	// around it close it, which does rank 3's bedroom objective (not its kitchen's), and a door
	// set in a wall takes the wall's place and links the room. (Built at once, as the cheat
	// "build" does.)
	[Fact]
	public void J15_FloorsFormRoomsThatMergeAndAreTypedAndWallsAndADoorCloseThem()
	{
		InGame();
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		IntVector2 o = FreeArea(7, 5, ObjectOnMapType.FLOOR_WOOD, ObjectOnMapType.WALL_WOOD, ObjectOnMapType.DOOR_BASIC);
		RoomManager oRooms = RoomManager.m_sRoomManager;

		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.SET_FLOOR, Map.m_oState);
		Drag(Cell(o, 1, 1), Cell(o, 3, 3));
		RoomManager.Room oRoom = Assert.Single(oRooms.m_oRoomList);
		Assert.Equal(9, oRoom.m_oRoomFloors.Count);
		Assert.False(oRoom.m_bIsClosed);
		Assert.False(oRoom.m_bISmall);
		Drag(Cell(o, 5, 1), Cell(o, 5, 3));
		Assert.Equal(2, oRooms.m_oRoomList.Count);

		EngineHost.Frame();
		RoomTypeGUI oLabel = Label(oRoom);
		Assert.False(oLabel.m_oRoomTitle.gameObject.activeSelf);
		Build<ObjectOnMapMonsterBed>(ObjectOnMapType.BED_ZOMBIE, Cell(o, 2, 2));
		Assert.Equal(RoomType.ROOM_BEDROOM, oRoom.m_oRoomType);
		Assert.Equal(RoomManager.GetRoomTypeName(RoomType.ROOM_BEDROOM), oLabel.m_oRoomTitle.text);

		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		Drag(Cell(o, 4, 1), Cell(o, 4, 3));
		oRoom = Assert.Single(oRooms.m_oRoomList);
		Assert.Equal(15, oRoom.m_oRoomFloors.Count);
		Assert.Equal(RoomType.ROOM_BEDROOM, oRoom.m_oRoomType);

		RightClick();
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		Assert.Equal(MapBuilderInteraction.BuilderState.SET_WALL, Map.m_oState);
		Drag(Cell(o, 0, 0), Cell(o, 6, 0));
		Drag(Cell(o, 0, 4), Cell(o, 6, 4));
		Drag(Cell(o, 0, 1), Cell(o, 0, 3));
		Assert.False(oRoom.m_bIsClosed);
		Drag(Cell(o, 6, 1), Cell(o, 6, 3));
		Assert.True(oRoom.m_bIsClosed);
		Assert.Empty(oRoom.m_oRoomDoors);
		string[] oRank3 = RankManager.m_sInstance.GetTextObjectivesRank(2).Split(new[] { MonoExt.GetRichTextSmallLine(30) }, StringSplitOptions.None);
		Assert.EndsWith("(" + ScriptLocalization.RANK_OBJECTIVES_NOT_DONE + ")</color>", oRank3[1]);
		Assert.EndsWith("(" + ScriptLocalization.RANK_OBJECTIVES_DONE + ")</color>", oRank3[2]);

		RightClick();
		Scenes.BuildButton(ObjectOnMapType.DOOR_BASIC).OnClick();
		ClickOn(Cell(o, 3, 0));
		EngineHost.Frame();
		ObjectOnMapDoor oDoor = Assert.Single(oRoom.m_oRoomDoors);
		Assert.Equal(Cell(o, 3, 0), oDoor.m_oGridPosition);
		Assert.Equal(WallType.NO_WALL, GridMap.m_sGridMap.m_oWallTypeGrid[o.x + 3, o.y]);
		Assert.True(oRoom.m_bIsClosed);
		Assert.Empty(EngineHost.Errors);
	}

	// J15: a bedroom's label shows its bed's prestige (open: half of 500); the bed demolished, the
	// room has no type and no prestige, and its label no longer shows the bed's prestige.
	[Fact]
	public void J15_ARoomsLabelDropsThePrestigeOfItsDemolishedBed()
	{
		InGame();
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		IntVector2 o = FreeArea(3, 3, ObjectOnMapType.FLOOR_WOOD);
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		Drag(Cell(o, 0, 0), Cell(o, 2, 2));
		RightClick();
		Build<ObjectOnMapMonsterBed>(ObjectOnMapType.BED_ZOMBIE, Cell(o, 1, 1));
		RoomManager.Room oRoom = Assert.Single(RoomManager.m_sRoomManager.m_oRoomList);
		EngineHost.Frame();
		Assert.Equal(250f, oRoom.GetPrestige());
		Assert.True(Label(oRoom).m_oRoomPrestige.gameObject.activeSelf);

		Map.DemolishAction();
		ClickOn(Cell(o, 1, 1));
		EngineHost.Frames(2);
		Assert.Equal(RoomType.ROOM_NOTYPE, oRoom.m_oRoomType);
		Assert.Equal(0f, oRoom.GetPrestige());
		Assert.False(Label(oRoom).m_oRoomPrestige.gameObject.activeSelf);
		Assert.Empty(EngineHost.Errors);
	}

	// J16: the demolish tool takes a finished flower off the map (DemolishProgressive, a frame
	// later) and frees its cell; the cancel tool stops a blueprint nobody has started, its build
	// task going with it, and the tree and harvest cancel tools take back a tree's and a
	// mushroom's marks. The demolished flower's price (the item table's stones) is dropped back
	// (recycling, ObjectOnMapBuild.m_bRecycling, is on), a cancelled blueprint's only once work
	// has begun.
	[Fact]
	public void J16_DemolishTakesABuildingOffTheMapAndCancelStopsABlueprint()
	{
		InGame();
		int iPrice = FlowerPrice();
		Assert.True(ObjectOnMapBuild.m_bRecycling);
		IntVector2 oBuiltCell = FreeArea(3, 1, ObjectOnMapType.FLOWER);
		IntVector2 oStartedCell = Cell(oBuiltCell, 1, 0);
		IntVector2 oBlueprintCell = Cell(oBuiltCell, 2, 0);
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Scenes.BuildButton(ObjectOnMapType.FLOWER).OnClick();
		ClickOn(oBuiltCell);
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = false;
		ClickOn(oStartedCell);
		ClickOn(oBlueprintCell);
		RightClick();
		ObjectOnMapBuild oBuilt = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oBuiltCell);
		ObjectOnMapBuild oStarted = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oStartedCell);
		ObjectOnMapBuild oBlueprint = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oBlueprintCell);
		Assert.True(oBuilt.IsBuildFinish());
		Assert.False(oBlueprint.IsBuildFinish());
		Assert.Equal(2, ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList.Count);
		// Half built, as a worker's interrupted build leaves it (its stones were spent).
		oStarted.m_fPercentageBuild = 0.5f;

		Map.CancelBuild();
		Assert.Equal(MapBuilderInteraction.BuilderState.CANCEL_ACTION, Map.m_oState);
		ClickOn(oBuiltCell);
		Assert.True(oBuilt.gameObject.activeSelf);
		ClickOn(oBlueprintCell);
		Assert.False(oBlueprint.gameObject.activeSelf);
		Assert.Null(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oBlueprintCell));
		Assert.Equal(0, InInventory(ObjectOnMapType.STONE));
		ClickOn(oStartedCell);
		Assert.False(oStarted.gameObject.activeSelf);
		Assert.Equal(iPrice, InInventory(ObjectOnMapType.STONE));
		Assert.Empty(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);

		ObjectOnMapTree oTree = NearestToStart<ObjectOnMapTree>(ObjectOnMapType.TREE, t => true);
		ObjectOnMapMushroom oMushroom = NearestToStart<ObjectOnMapMushroom>(ObjectOnMapType.MUSH_ROOM_VIOLET, m => true);
		Map.StartSelectTree();
		ClickOn(PickPoint(oTree));
		Map.StartPickMushroom();
		ClickOn(PickPoint(oMushroom));
		Assert.True(oTree.TreeToBeChop());
		Assert.NotEqual(-1, ToDoPick.m_sToDoPick.GetTaskIDForPicked(oMushroom));
		// The cancel tools look one cell around the cell clicked: a tree is cancelled from its foot.
		Map.CancelTree();
		ClickOn(oTree.transform.position + Vector3.up);
		Assert.False(oTree.TreeToBeChop());
		Map.CancelHarvesPlant();
		ClickOn(oMushroom.transform.position + Vector3.up);
		Assert.Equal(-1, ToDoPick.m_sToDoPick.GetTaskIDForPicked(oMushroom));

		Map.DemolishAction();
		Assert.Equal(MapBuilderInteraction.BuilderState.DEMOLISH, Map.m_oState);
		ClickOn(oBuiltCell);
		EngineHost.Frame();
		Assert.False(oBuilt.gameObject.activeSelf);
		Assert.Equal(2 * iPrice, InInventory(ObjectOnMapType.STONE));
		Assert.Null(GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oBuiltCell));
		Assert.False(ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.FLOWER));
		Assert.True(ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)ObjectOnMapType.FLOWER).GetComponent<ObjectOnMapGrid>().CanSet(oBuiltCell.x, oBuiltCell.y));
		Assert.Empty(EngineHost.Errors);
	}

	// The map object of T nearest the start cell that matches bWhich.
	static T NearestToStart<T>(ObjectOnMapType eType, Func<T, bool> bWhich) where T : ObjectOnMap
	{
		Vector3 vStart = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition);
		return ObjectOnMap.m_oObjectOnMapListByType[eType].OfType<T>().Where(bWhich).OrderBy(o => Vector3.Distance(o.transform.position, vStart)).First();
	}

	// The centre of oObject's pick zone, where the cursor picks it before any other.
	static Vector3 PickPoint(ObjectOnMap oObject)
	{
		return oObject.GetCenterWorldPos() + (Vector3)oObject.GetComponent<Object2DInputEvent>().GetScaledAnchorPos();
	}

	// The rock cell nearest the start cell that a digger can reach (a side on open ground).
	static IntVector2 NearestRock()
	{
		GridMap oGrid = GridMap.m_sGridMap;
		IntVector2 oStart = oGrid.m_oCharacterStartPosition;
		IntVector2 oBest = IntVector2.NegativeOne;
		int iBest = int.MaxValue;
		for (int x = 1; x < oGrid.m_iNbWidthSubdiv - 1; x++)
		{
			for (int y = 1; y < oGrid.m_iNBHeightSubdiv - 1; y++)
			{
				bool bOpenSide = oGrid.m_iRockType[x - 1, y] == (int)RockManager.RockType.GROUND || oGrid.m_iRockType[x + 1, y] == (int)RockManager.RockType.GROUND
					|| oGrid.m_iRockType[x, y - 1] == (int)RockManager.RockType.GROUND || oGrid.m_iRockType[x, y + 1] == (int)RockManager.RockType.GROUND;
				int iDistance = Math.Abs(x - oStart.x) + Math.Abs(y - oStart.y);
				if (oGrid.m_iRockType[x, y] > 0 && bOpenSide && iDistance < iBest)
				{
					iBest = iDistance;
					oBest = new IntVector2(x, y);
				}
			}
		}
		return oBest;
	}

	// J17: with the tree tool a click marks the tree under the cursor, with the mushroom tool the
	// mushroom, with the stone tool a dragged square the rock in it: each gets its task (ToDoChopWood,
	// ToDoPick, ToDoDigStone); a worker given the three groups does them at the speed menu's
	// fast speed: the tree falls into wood and the rock gives its first load (stone, gold
	// nuggets or metal), both counted in the inventory, and the mushroom is picked. (What a
	// picked mushroom gives is scene data the scripts do not give: nothing.)
	[Fact]
	public void J17_MarkedTreeMushroomAndRockAreWorkedByAWorkerIntoTheInventory()
	{
		InGame(48);
		Monster oWorker = Worker(TaskManager.TaskGroupType.CUTTING_WOOD);
		oWorker.m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.GATHERING_RESOURCE, true);
		oWorker.m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.DIGGING, true);
		ObjectOnMapTree oTree = NearestToStart<ObjectOnMapTree>(ObjectOnMapType.TREE, t => !t.IsEvil());
		ObjectOnMapMushroom oMushroom = NearestToStart<ObjectOnMapMushroom>(ObjectOnMapType.MUSH_ROOM_VIOLET, m => true);
		IntVector2 oRock = NearestRock();

		Map.StartSelectTree();
		ClickOn(PickPoint(oTree));
		Assert.True(oTree.TreeToBeChop());
		Map.StartPickMushroom();
		ClickOn(PickPoint(oMushroom));
		Assert.NotEqual(-1, ToDoPick.m_sToDoPick.GetTaskIDForPicked(oMushroom));
		Map.StartPickStone();
		Drag(oRock, oRock);
		Assert.NotEqual(-1, ToDoDigStone.m_sToDoPickStone.GetTaskIDForStone(oRock));
		RightClick();

		Func<int> iRockResources = () => InInventory(ObjectOnMapType.STONE) + InInventory(ObjectOnMapType.GOLD_NUGGET) + InInventory(ObjectOnMapType.METAL);
		Fast();
		Assert.True(EngineHost.RunUntil(() => !oTree.gameObject.activeSelf && !oMushroom.gameObject.activeSelf && iRockResources() > 0, 3000));
		Assert.True(InInventory(ObjectOnMapType.WOOD_NORMAL) > 0);
		Assert.Empty(ToDoChopWood.m_sToDoChopWood.m_oTodoTaskList);
		Assert.Empty(ToDoPick.m_sToDoPick.m_oTodoTaskList);
		Assert.Empty(EngineHost.Errors);
	}

	// J17's work zones: blood left on a cell outside any zone waits; a blood zone dragged over it
	// gives it its cleaning task (ToDoCleanBlood) and removing the zone withdraws it. A fire
	// lit on a hot cell (as HeatManager lights one; heat 30, which a fire without fuel spreads
	// and loses in about half a minute of play) waits too until the fire tool's click marks it
	// (ToDoExtinguishFire); a fire zone dragged over another fire marks that one, and removing
	// the zone unmarks it. A worker given fire fighting puts the marked fire out while the
	// unmarked one still burns. The chair built between the two fires catches fire from them
	// (HeatManager) and burns (ObjectOnMapFuncDestructible's solidity drops) until its fire is
	// out. Given maintenance too, the worker mops the blood once the zone is back and repairs
	// the chair (ToDoRepair).
	[Fact]
	public void J17_ZonesAndTheFireToolGiveCleaningAndExtinguishingTasks()
	{
		InGame();
		IntVector2 o = FreeArea(4, 1, ObjectOnMapType.FLOWER, ObjectOnMapType.FLOOR_WOOD);
		IntVector2 oBlood = o;
		GridMap.m_sGridMap.SetBlood(oBlood.x, oBlood.y, 10f);
		Assert.Equal(-1, ToDoCleanBlood.m_sToDoCleanBloods.GetTaskIDForBloodPos(oBlood));
		Map.AddZoneBlood();
		Drag(oBlood, oBlood);
		Assert.True(GridMap.m_sGridMap.GetZone(oBlood.x, oBlood.y, GridMap.ZoneType.BLOOD_ZONE));
		Assert.NotEqual(-1, ToDoCleanBlood.m_sToDoCleanBloods.GetTaskIDForBloodPos(oBlood));
		Map.RemoveZoneBlood();
		Drag(oBlood, oBlood);
		Assert.False(GridMap.m_sGridMap.GetZone(oBlood.x, oBlood.y, GridMap.ZoneType.BLOOD_ZONE));
		Assert.Equal(-1, ToDoCleanBlood.m_sToDoCleanBloods.GetTaskIDForBloodPos(oBlood));
		RightClick();
		Build<ObjectOnMapFloor>(ObjectOnMapType.FLOOR_WOOD, Cell(o, 2, 0));
		ObjectOnMapFuncDestructible oChair = Build<ObjectOnMapChair>(ObjectOnMapType.BASIC_CHAIR, Cell(o, 2, 0)).GetComponent<ObjectOnMapFuncDestructible>();

		ObjectOnMapFire[] oFires = new ObjectOnMapFire[2];
		for (int i = 0; i < oFires.Length; i++)
		{
			IntVector2 oFireCell = Cell(o, 1 + 2 * i, 0);
			GridMap.m_sGridMap.SetHeat(oFireCell.x, oFireCell.y, 30f);
			oFires[i] = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.FIRE).GetComponent<ObjectOnMapFire>();
			oFires[i].SetOnMap(GridMap.m_sGridMap.GetCenterCell(oFireCell));
		}
		Assert.All(oFires, f => Assert.Equal(-1, ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(f)));
		Map.StartExtinguishFire();
		ClickOn(PickPoint(oFires[0]));
		Assert.NotEqual(-1, ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(oFires[0]));
		Assert.Equal(-1, ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(oFires[1]));
		RightClick();
		Map.AddZoneFire();
		Drag(Cell(o, 3, 0), Cell(o, 3, 0));
		Assert.NotEqual(-1, ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(oFires[1]));
		Map.RemoveZoneFire();
		Drag(Cell(o, 3, 0), Cell(o, 3, 0));
		Assert.Equal(-1, ToDoExtinguishFire.m_sToDoExtinguishFire.GetTaskIDForFire(oFires[1]));

		Monster oWorker = Worker(TaskManager.TaskGroupType.FIRE);
		Fast();
		Assert.True(EngineHost.RunUntil(() => !oFires[0].gameObject.activeSelf, 3000));
		Assert.True(oWorker.m_oCharacterVital.m_iTask_XP[(int)TaskManager.TaskGroupType.FIRE] > 0f);
		Assert.True(oFires[1].gameObject.activeSelf);
		Assert.True(EngineHost.RunUntil(() => oChair.IsDamaghed() && ToDoExtinguishFire.m_sToDoExtinguishFire.m_oTodoTaskList.Count == 0, 600));
		Map.AddZoneBlood();
		Drag(oBlood, oBlood);
		RightClick();
		oWorker.m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.MAINTENANCE, true);
		Assert.True(EngineHost.RunUntil(() => ToDoCleanBlood.m_sToDoCleanBloods.GetTaskIDForBloodPos(oBlood) == -1 && !oChair.IsDamaghed(), 3000));
		Assert.Equal(0f, GridMap.m_sGridMap.m_oBloodQuantity[oBlood.x, oBlood.y]);
		Assert.True(oWorker.m_oCharacterVital.m_iTask_XP[(int)TaskManager.TaskGroupType.MAINTENANCE] > 0f);
		Assert.Empty(EngineHost.Errors);
	}

	// What a map is made of: each map object's type and cell, and each cell's rock.
	static string MapSignature()
	{
		GridMap oGrid = GridMap.m_sGridMap;
		IEnumerable<string> oObjects = ObjectOnMap.m_oObjectOnMapList.Select(o => o.GetObjectOnMapType() + "@" + oGrid.GetGridPositionFromWorldPos(o.transform.position)).OrderBy(s => s, StringComparer.Ordinal);
		IEnumerable<int> oRocks = Enumerable.Range(0, oGrid.m_iNbWidthSubdiv * oGrid.m_iNBHeightSubdiv).Select(i => oGrid.m_iRockType[i % oGrid.m_iNbWidthSubdiv, i / oGrid.m_iNbWidthSubdiv]);
		return oGrid.m_iNbWidthSubdiv + "x" + oGrid.m_iNBHeightSubdiv + " " + string.Join(",", oObjects) + " " + string.Join("", oRocks);
	}

	// J18: MapGeneratorRandom.GenerateMap with the generator's seed gives the same map again in a
	// new game (objects, their cells, the rocks), another seed another map; the map saved under
	// its versioned name (MapSaveLoad) is a file of the current version, which StartMap loads
	// back as the same map.
	[Fact]
	public void J18_TheSameSeedGivesTheSameMapAndItsSavedFileLoadsItBack()
	{
		InGame();
		string sMap = MapSignature();
		Assert.Contains("TREE@", sMap);
		string sName = MapSaveLoad.AddVersionToFileName("J18");
		MapManager.m_sMapManager.m_oMapSaveLoad.Save(sName);
		Assert.True(MapSaveLoad.IsSaveFileExist(sName));
		Assert.Equal(MapSaveLoad.m_oCurrentVersion, MapSaveLoad.GetSaveFileVersion(sName, false));
		Assert.True(MapSaveLoad.IsSaveFileVersionLoadCompatible(MapSaveLoad.GetSaveFileVersion(sName, false)));
		Assert.False(MapSaveLoad.IsSaveFileVersionLoadCompatible(MapSaveLoad.GetSaveFileVersion("J18vers2", false)));
		Assert.Equal("J18", MapSaveLoad.RemoveVersionFromFileName(sName));
		Assert.Empty(EngineHost.Errors);

		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		InGame();
		Assert.Equal(sMap, MapSignature());

		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		InGame(30, 9);
		Assert.NotEqual(sMap, MapSignature());

		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		MapManager.m_sMapFileName = sName;
		InGame(10);
		Assert.Equal(sMap, MapSignature());
		Assert.Empty(EngineHost.Errors);
	}

	// J18's editor switch: MapEditorActivate starts with the editor hidden; a press on its button
	// (its input zone calls ShowHideEditor) shows it, with its label and three times the map
	// camera's room; a press on the map leaves it so, and a second press on the button hides it.
	[Fact]
	public void J18_TheEditorSwitchShowsAndHidesTheMapEditor()
	{
		InGame();
		MapEditorActivate oSwitch = UnityEngine.Object.FindObjectOfType<MapEditorActivate>();
		Assert.False(oSwitch.m_oMapEditor.activeSelf);
		Assert.Equal("Activate Editor", oSwitch.m_oButtonLabel.text);
		ClickOnScreen(OnScreen(oSwitch));
		Assert.True(oSwitch.m_oMapEditor.activeSelf);
		Assert.Equal("Deactivate Editor", oSwitch.m_oButtonLabel.text);
		Assert.Equal(3f, oSwitch.m_oZoomCameraMap.m_fExtrasSpaceFactor);
		ClickOn(GridMap.m_sGridMap.m_oCharacterStartPosition);
		Assert.True(oSwitch.m_oMapEditor.activeSelf);
		ClickOnScreen(OnScreen(oSwitch));
		Assert.False(oSwitch.m_oMapEditor.activeSelf);
		Assert.Equal(1f, oSwitch.m_oZoomCameraMap.m_fExtrasSpaceFactor);
		Assert.Empty(EngineHost.Errors);
	}

	// The map's input: a press on the flower's build button (its zone calls ButtonBuild.OnClick)
	// enters placement without touching the map; a press on a free cell under a shown panel does
	// not reach the map (the panel's zone masks the map's); the panel hidden, the same press sets
	// the flower's blueprint on that cell.
	[Fact]
	public void APressOnAShownPanelDoesNotReachTheMapUnderIt()
	{
		InGame();
		ClickOnScreen(OnScreen(Scenes.BuildButton(ObjectOnMapType.FLOWER)));
		Assert.Equal(MapBuilderInteraction.BuilderState.SETTING_OBJECT_ON_MAP, Map.m_oState);
		Assert.Empty(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);

		IntVector2 oCell = FreeArea(1, 1, ObjectOnMapType.FLOWER);
		StoragePanel oPanel = StoragePanel.m_sStoragePanel;
		oPanel.Show();
		ClickOn(oCell);
		Assert.Empty(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);
		oPanel.Hide();
		ClickOn(oCell);
		Assert.Single(ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList);
		Assert.Equal(ObjectOnMapType.FLOWER, GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell).GetObjectOnMapType());
		Assert.Empty(EngineHost.Errors);
	}

	// The build menu, every button: with all research done and the cheat "build" on,
	// each type the menu offers is placed through the map as a player places it (a floor or a
	// wall dragged, a door set in a wall, what stands on a floor and the character-detecting switch
	// set on the corner of a dragged floor, the rest on the ground, each in a free 4 x 4 area on
	// the screen, a decoration's placement first started and cancelled) and stands there finished; the game saved and loaded back, each is there again,
	// and nothing threw.
	[Fact]
	public void EveryBuildButtonPlacesItsObjectWhichASaveKeeps()
	{
		NewGame();
		m_oChain.m_iFrameLimit = int.MaxValue;
		// The player's camera zoomed out halfway between its closest and widest sizes (ZoomCamera),
		// for room on the screen.
		ZoomCamera oZoom = Map.m_oPlayerCamera.GetComponent<ZoomCamera>();
		Map.m_oPlayerCamera.orthographicSize = (oZoom.m_fMinZoom + oZoom.m_fMaxZoom) / 2f;
		oZoom.RefreshZoomFromCamera();
		foreach (ResearchType eResearch in ResearchDataBase.Instance.Rows.Keys) ResearchManager.SetResearchDone(eResearch);
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Dictionary<ObjectOnMapType, IntVector2> oPlaced = new Dictionary<ObjectOnMapType, IntVector2>();
		foreach (ButtonBuild oButton in UnityEngine.Object.FindObjectsOfType<ButtonBuild>())
		{
			ObjectOnMapType eType = oButton.m_eObjectOnMapType;
			ObjectOnMapBuild oProto = ObjectOnMapManager.m_sObjectOnMapManager.m_oPrefabList[(int)eType].GetComponent<ObjectOnMapBuild>();
			IntVector2 o = FreeAreaOnScreen();
			IntVector2 oCell = Cell(o, 1, 1);
			if (oProto is ObjectOnMapFloor || oProto is ObjectOnMapWall && oProto.GetComponent<ObjectOnMapFuncTrapWall>() == null)
			{
				oButton.OnClick();
				Drag(Cell(o, 0, 1), Cell(o, 2, 1));
			}
			else
			{
				if (oProto is ObjectOnMapDoor)
				{
					Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
					Drag(Cell(o, 0, 1), Cell(o, 2, 1));
					RightClick();
				}
				else if (oProto is ObjectOnMapBuildOnFloor || oProto is ObjectOnMapSwitchCharacterDetector || oProto.GetComponent<ObjectOnMapFuncTrapWall>() != null)
				{
					Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
					Drag(o, Cell(o, 2, 2));
					RightClick();
					oCell = o;
				}
				if (oProto.GetComponent<ObjectOnMapFuncCircularEvilness>() != null)
				{
					// A decoration's placement started and cancelled before the one that places it.
					oButton.OnClick();
					RightClick(GridMap.m_sGridMap.GetCenterCell(oCell));
				}
				oButton.OnClick();
				ClickOn(oCell);
			}
			RightClick();
			EngineHost.Frames(20);
			Assert.True(Stands(eType, oCell), eType + " stands at its cell");
			oPlaced[eType] = oCell;
		}
		Assert.True(oPlaced.Count > 100);
		Assert.Empty(EngineHost.Errors);

		Assert.True(m_oChain.Save("EveryBuild"));
		MapFileMenu oMapFileMenu = StartChain.Find<MapFileMenu>();
		m_oChain.Click(oMapFileMenu, "SetLoadMenu", "load");
		m_oChain.Click(oMapFileMenu.m_oFileList.m_oItemList.Select(o => o.GetComponent<ButtonFile>()).Single(), "OnClick", "the save");
		m_oChain.Click(oMapFileMenu, "Submit", "load");
		m_oChain.Click(oMapFileMenu.m_oMessageBox, "OnOkNextClose", "yes");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		m_oChain.RunFrames(60);
		Assert.All(oPlaced, o => Assert.True(Stands(o.Key, o.Value), o.Key + " loaded back"));
		Assert.Empty(EngineHost.Errors);
	}

	// The top left cell of a free 4 x 4 area (nothing built on it, a floor and a flower could be
	// set), off the map's edge, seen on the screen away from its edges (where the mouse pans the
	// camera: CameraPanning) and above the build menu's rows.
	static IntVector2 FreeAreaOnScreen()
	{
		GridMap oGrid = GridMap.m_sGridMap;
		ObjectOnMapGrid oFloor = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)ObjectOnMapType.FLOOR_WOOD).GetComponent<ObjectOnMapGrid>();
		ObjectOnMapGrid oFlower = ObjectOnMapManager.m_sObjectOnMapManager.AccessNextFreeGameObject((int)ObjectOnMapType.FLOWER).GetComponent<ObjectOnMapGrid>();
		for (int y = oGrid.m_iNBHeightSubdiv - 2; y >= 4; y--)
		{
			for (int x = 1; x < oGrid.m_iNbWidthSubdiv - 4; x++)
			{
				bool bFree = true;
				for (int i = 0; i < 4 && bFree; i++)
				{
					for (int j = 0; j < 4 && bFree; j++)
					{
						IntVector2 oCell = new IntVector2(x + i, y - j);
						Vector3 vScreen = OnScreen(oCell);
						bFree = vScreen.x > 0.06f * Screen.width && vScreen.x < 0.94f * Screen.width && vScreen.y > 100f && vScreen.y < 0.94f * Screen.height
							&& !oGrid.m_oObjectOnMap[oCell.x, oCell.y].Any(o => o is ObjectOnMapBuild) && oFloor.CanSet(oCell.x, oCell.y) && oFlower.CanSet(oCell.x, oCell.y);
					}
				}
				if (bFree) return new IntVector2(x, y);
			}
		}
		throw new InvalidOperationException("no free area on the screen");
	}

	static bool Stands(ObjectOnMapType eType, IntVector2 oCell)
	{
		ObjectOnMapBuild oBuild = GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapBuild>(oCell).FirstOrDefault(o => o.GetObjectOnMapType() == eType);
		return oBuild != null && oBuild.IsBuildFinish();
	}
}
