using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

public class BuildingTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "building-" + Guid.NewGuid().ToString("N"));
	readonly ITestOutputHelper m_oOut;

	public BuildingTests(ITestOutputHelper oOut)
	{
		m_oOut = oOut;
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
	}

	void InGame(int iSize)
	{
		Scenes.Register();
		Scenes.BuildBoot(typeof(InGameState));
		Scenes.BuildInGame();
		MapManager.m_sMapManager.m_iRandomMapWitdth = iSize;
		MapManager.m_sMapManager.m_iRandomMapHeight = iSize;
		MapGeneratorRandom oGen = (MapGeneratorRandom)MapManager.m_sMapManager.m_oMapGenerator;
		oGen.m_bUseDefaultSeed = true;
		EngineHost.Frames(3);
	}

	static MapBuilderInteraction Map { get { return MapBuilderInteraction.m_sMapEditorInteraction; } }

	static void Call(string sHandler)
	{
		typeof(MapBuilderInteraction).GetMethod(sHandler, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(Map, new object[] { Map.m_oInputFullScreen });
	}

	static void MouseOn(IntVector2 oCell)
	{
		Vector3 vScreen = Map.m_oPlayerCamera.WorldToScreenPoint(GridMap.m_sGridMap.GetCenterCell(oCell));
		EngineHost.SetMouse(vScreen);
		EngineHost.Frame();
	}

	static void ClickOn(IntVector2 oCell)
	{
		MouseOn(oCell);
		Call("OnTapEditorZone");
		EngineHost.Frame();
		Call("OnClickEditorZone");
		Call("OnReleaseEditorZone");
	}

	// The cell nearest the start cell whose iSize x iSize square (going right and down) lets
	// every object of eTypes be set.
	static IntVector2 FreeSquare(int iSize, params ObjectOnMapType[] eTypes)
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
					for (int i = 0; i < iSize && bFree; i++)
					{
						for (int j = 0; j < iSize && bFree; j++)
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
		return IntVector2.NegativeOne;
	}

	static void RightClick()
	{
		EngineHost.SetMouseButton(1, true);
		EngineHost.Frame();
		EngineHost.SetMouseButton(1, false);
		EngineHost.Frame();
	}

	static void Drag(IntVector2 oFrom, IntVector2 oTo)
	{
		MouseOn(oFrom);
		Call("OnTapEditorZone");
		MouseOn(oTo);
		Call("OnPressedEditorZone");
		EngineHost.Frame();
		Call("OnReleaseEditorZone");
	}

	[Fact]
	public void Rooms()
	{
		InGame(30);
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		IntVector2 o = FreeSquare(6, ObjectOnMapType.FLOOR_WOOD, ObjectOnMapType.WALL_WOOD);
		Dump("free " + o);
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		Dump("state " + Map.m_oState);
		Drag(new IntVector2(o.x + 1, o.y - 1), new IntVector2(o.x + 3, o.y - 3));
		Dump("rooms " + RoomManager.m_sRoomManager.m_oRoomList.Count + " floors " + RoomManager.m_sRoomManager.m_oRoomList.Sum(r => r.m_oRoomFloors.Count));
		var oRoom = RoomManager.m_sRoomManager.m_oRoomList.FirstOrDefault();
		if (oRoom != null) Dump("closed " + oRoom.m_bIsClosed + " small " + oRoom.m_bISmall);
		RightClick();
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		Dump("state " + Map.m_oState);
		Drag(new IntVector2(o.x, o.y), new IntVector2(o.x + 4, o.y));
		Drag(new IntVector2(o.x, o.y - 4), new IntVector2(o.x + 4, o.y - 4));
		Drag(new IntVector2(o.x, o.y - 1), new IntVector2(o.x, o.y - 3));
		Drag(new IntVector2(o.x + 4, o.y - 1), new IntVector2(o.x + 4, o.y - 3));
		EngineHost.Frames(3);
		Dump("walls " + ObjectOnMapWall.m_iNbWall + " closed " + oRoom.m_bIsClosed);
		RightClick();
		Scenes.BuildButton(ObjectOnMapType.DOOR_BASIC).OnClick();
		ClickOn(new IntVector2(o.x + 2, o.y));
		EngineHost.Frames(3);
		Dump("doors " + oRoom.m_oRoomDoors.Count + " closed " + oRoom.m_bIsClosed);
	}

	[Fact]
	public void Harvest()
	{
		InGame(30);
		IntVector2 oStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		GameOver.bActivate = false;
		GameObject oMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CryptBase.Instance.GRYPT_CONFIG._DefaultMonster[0], GridMap.m_sGridMap.GetCenterCell(oStart), true);
		GameOver.bActivate = true;
		EngineHost.Frames(5);
		CharacterAI oAI = oMonster.GetComponent<CharacterAI>();
		oAI.SetTaskUserActive(TaskManager.TaskGroupType.CUTTING_WOOD, true);
		ObjectOnMapTree oTree = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.TREE].Cast<ObjectOnMapTree>().Where(t => !t.IsEvil()).OrderBy(t => Vector3.Distance(t.transform.position, oMonster.transform.position)).First();
		Map.StartSelectTree();
		MouseOn(oTree.m_oGridPosition);
		Call("OnTapEditorZone");
		Call("OnClickEditorZone");
		Call("OnReleaseEditorZone");
		Dump("tree at " + oTree.m_oGridPosition + " chop tasks " + ToDoChopWood.m_sToDoChopWood.m_oTodoTaskList.Count);
		for (int i = 0; i < 30; i++)
		{
			EngineHost.Frames(60);
			if (i == 2) { foreach (var p in UnityEngine.Object.FindObjectsOfType<InGamePanel>()) if (p.IsShown()) m_oOut.WriteLine("shown " + p.name); foreach (var mb in UnityEngine.Object.FindObjectsOfType<MessageBox>()) if (mb.gameObject.activeInHierarchy) m_oOut.WriteLine("mb " + mb.name + " " + mb.transform.parent?.name); }
			m_oOut.WriteLine("t " + i + " monster at " + GridMap.m_sGridMap.GetGridPositionFromWorldPos(oMonster.transform.position) + " task " + oAI.m_oTaskPool.m_oCurrentTask + " tree " + oTree.isActiveAndEnabled + " wood " + Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL)
				+ " chopped " + oTree.m_fChopped + " state " + (oAI.m_oTaskPool.m_oCurrentTask is TaskWatchWork ? typeof(TaskWatchWork).GetField("m_eState", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oAI.m_oTaskPool.m_oCurrentTask) : "") + " pos " + oMonster.transform.position + " tree " + oTree.transform.position + " ts " + Time.timeScale + " bonus " + oMonster.GetComponent<Character>().GetTaskFactorBonus(TaskManager.TaskGroupType.CUTTING_WOOD));
		}
		Dump("end");
	}

	void Dump(string s)
	{
		m_oOut.WriteLine(s);
		foreach (var e in EngineHost.Errors.Take(5)) m_oOut.WriteLine(e.ToString().Substring(0, Math.Min(e.ToString().Length, 1500)));
	}

	[Fact]
	public void Experiment()
	{
		InGame(30);
		IntVector2 oStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		Vector3 v = GridMap.m_sGridMap.GetCenterCell(oStart);
		GameObject oMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CryptBase.Instance.GRYPT_CONFIG._DefaultMonster[0], v, true);
		EngineHost.Frames(5);
		oMonster.GetComponent<CharacterAI>().SetTaskUserActive(TaskManager.TaskGroupType.FIRST_TYPE, true);
		Dump("spawned " + oStart);
		ButtonBuild oButton = Scenes.BuildButton(ObjectOnMapType.FLOWER);
		oButton.OnClick();
		IntVector2 oCell = FreeSquare(1, ObjectOnMapType.FLOWER);
		MouseOn(oCell);
		var oPrev = (System.Collections.Generic.List<ObjectOnMap>)typeof(MapBuilderInteraction).GetField("m_oObjectOnMapPreview", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Map);
		Vector3 vm; 
		m_oOut.WriteLine("state " + Map.m_oState + " previews " + oPrev.Count + " mouse " + Input.mousePosition + " finger " + InputManager.FingersList[0].fPositionX + "," + InputManager.FingersList[0].fPositionY);
		if (oPrev.Count > 0) m_oOut.WriteLine("preview at " + oPrev[0].m_oGridPosition + " free " + GridMap.m_sGridMap.IsObjectOnMapGridFree((ObjectOnMapGrid)oPrev[0]) + " walk " + GridMap.m_sGridMap.IsWalkable(oCell.x, oCell.y));
		var g = GridMap.m_sGridMap; int x = oCell.x, y = oCell.y;
		m_oOut.WriteLine("bg " + g.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell) + " tree " + g.GetObjectOnMap<ObjectOnMapTree>(oCell) + " rockobj " + g.GetObjectOnMap<ObjectOnMapRock>(oCell) + " rock " + g.m_iRockType[x,y] + " floorobj " + g.m_oObjectOnFloorOrGroundGrid[x,y] + " wp " + g.m_oWorkingPosGrid[x,y] + " road " + g.GetObjectOnMapGridList<ObjectOnMapRoad>(oCell).Count);
		ClickOn(oCell);
		Dump("placed; tasks " + ToDoCraftBuild.m_sToDoCraftBuild.m_oTodoTaskList.Count + " flowers " + (ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.FLOWER) ? ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.FLOWER].Count : 0));
		for (int i = 0; i < 20; i++)
		{
			EngineHost.Frames(30);
			var oFlower = GridMap.m_sGridMap.GetObjectOnMapGrid<ObjectOnMapBuildGround>(oCell);
			m_oOut.WriteLine("t " + i + " monster at " + GridMap.m_sGridMap.GetGridPositionFromWorldPos(oMonster.transform.position) + " task " + oMonster.GetComponent<CharacterAI>().m_oTaskPool.m_oCurrentTask + " flower " + (oFlower == null ? "none" : oFlower.IsBuildFinish().ToString()));
		}
		var oPool = oMonster.GetComponent<CharacterAI>().m_oTaskPool;
		foreach (Task t in (System.Collections.Generic.List<Task>)typeof(TaskPool).GetField("m_oActiveTaskList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(oPool))
			m_oOut.WriteLine("  " + t.GetType().Name + " active " + t.IsTaskActive() + " prio " + t.GetTaskPriority());
		Dump("end");
	}
}
