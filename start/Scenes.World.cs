using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Size of a grid cell in world units (GridMap.m_fCellWidth/Height, set in the scene): the
	/// class's own defaults give 1200 units for 100 cells.
	/// </summary>
	public const float F_CELL_SIZE = 12f;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The scene "MainMenu": the map and its managers (the menu shows a map behind it) with the
	/// main menu panel.
	/// </summary>
	public static void BuildMainMenu()
	{
		BuildWorld();
	}

	/// <summary>
	/// The scene "InGame": the same objects (MainMenuState may also run on it, as the options'
	/// "main menu" does).
	/// </summary>
	public static void BuildInGame()
	{
		BuildWorld();
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Builds the objects of the scenes "MainMenu" and "InGame" under one root, "World", inactive
	/// while it is built: cameras, map, managers, pools and their prefabs, input, panels; then the
	/// hooks of the other areas; then the build menu (a button for each building they gave a
	/// prefab); then wakes it all at once.
	/// </summary>
	static GameObject BuildWorld()
	{
		m_oPrefabs = NewRoot("Prefabs");
		GameObject oRoot = NewRoot("World");

		BuildCameras(oRoot);
		BuildMap(oRoot);
		BuildManagers(oRoot);
		BuildPools(oRoot);
		BuildInteraction(oRoot);
		BuildPanels(oRoot);

		BuildBuilding(oRoot);
		BuildCreatures(oRoot);
		BuildEconomy(oRoot);
		BuildEvents(oRoot);
		BuildVictims(oRoot);
		BuildTools(oRoot);
		BuildMenus(oRoot);
		BuildBuildMenu(oRoot);

		ApplySerializedDefaults(m_oPrefabs);
		ApplySerializedDefaults(oRoot);
		oRoot.SetActive(true);
		return oRoot;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The player's camera, that follows and zooms (CameraPanning, ZoomCamera), with its vignette,
	/// and the GUI camera, one unit a pixel of the screen (the interface's sizes and spacings,
	/// ActionsMenu's, UserAlertManager's, are in pixels).
	/// </summary>
	static void BuildCameras(GameObject oRoot)
	{
		Camera oPlayerCamera = NewChild<Camera>("PlayerCamera", oRoot);
		oPlayerCamera.orthographic = true;
		oPlayerCamera.orthographicSize = 300f;
		oPlayerCamera.transform.position = new Vector3(0f, 0f, -10f);
		oPlayerCamera.gameObject.AddComponent<CameraPanning>();
		ZoomCamera oZoomCamera = oPlayerCamera.gameObject.AddComponent<ZoomCamera>();
		oZoomCamera.m_oCamerasZoom = new Camera[] { oPlayerCamera };
		oZoomCamera.m_oCameraRef = oPlayerCamera;
		// Its vignette (the screen options switch it, the screenshot hides it).
		oPlayerCamera.gameObject.AddComponent<UnityStandardAssets.ImageEffects.VignetteAndChromaticAberration>();

		Camera oGUICamera = NewChild<Camera>("GUICamera", oRoot);
		oGUICamera.orthographic = true;
		oGUICamera.orthographicSize = Screen.height / 2f;
	}

	public static Camera PlayerCamera(GameObject oRoot)
	{
		return oRoot.transform.Find("PlayerCamera").GetComponent<Camera>();
	}

	public static Camera GUICamera(GameObject oRoot)
	{
		return oRoot.transform.Find("GUICamera").GetComponent<Camera>();
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The map: MapManager with MapSaveLoad and MapGeneratorRandom, GridMap with its tile layers and
	/// border colliders, the A* object and the managers of the map's ground (rock, trees,
	/// mushrooms, pathfinding tags).
	/// </summary>
	static void BuildMap(GameObject oRoot)
	{
		GameObject oMap = NewChild("Map", oRoot);

		GridMap oGridMap = NewChild<GridMap>("GridMap", oMap);
		oGridMap.m_fCellWidth = F_CELL_SIZE;
		oGridMap.m_fCellHeight = F_CELL_SIZE;
		oGridMap.m_oTopCollider = NewChild<BoxCollider>("TopCollider", oGridMap.gameObject);
		oGridMap.m_oBottomCollider = NewChild<BoxCollider>("BottomCollider", oGridMap.gameObject);
		oGridMap.m_oLeftCollider = NewChild<BoxCollider>("LeftCollider", oGridMap.gameObject);
		oGridMap.m_oRightCollider = NewChild<BoxCollider>("RightCollider", oGridMap.gameObject);
		oGridMap.m_oTileMapWall = NewTileMap<AutoTilemapConnect>("TileMapWall", oGridMap.gameObject, 2);
		oGridMap.m_oTileMapWire = NewTileMap<AutoTilemapWire>("TileMapWire", oGridMap.gameObject, 3);
		oGridMap.m_oTileMapWireHighlight = NewTileMap<AutoTilemapWire>("TileMapWireHighlight", oGridMap.gameObject, 3);
		oGridMap.m_oTileMapFloor = NewTileMap<AutoTilemapFloor>("TileMapFloor", oGridMap.gameObject, 2);
		oGridMap.m_oTileMapGround = NewTileMap<AutoTillemapGround>("TileMapGround", oGridMap.gameObject, 1);
		oGridMap.m_oTileMapFogOfWar = NewTileMap<AutoTileMapFogOfWar>("TileMapFogOfWar", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTileMapBlood = NewTileMap<AutoTileMapBlood>("TileMapBlood", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTileMapColorEvil = NewTileMap<AutoTileMapColor>("TileMapEvil", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTileMapColorPrestige = NewTileMap<AutoTileMapColor>("TileMapPrestige", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTilemapHills = NewTileMap<AutoTileMapHills>("TileMapHills", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTileMapZoneFire = NewTileMap<AutoTileMapColor>("TileMapZoneFire", oGridMap.gameObject, 1);
		oGridMap.m_oAutoTileMapZoneBlood = NewTileMap<AutoTileMapColor>("TileMapZoneBlood", oGridMap.gameObject, 1);

		NewChild<AstarPath>("AstarPath", oMap);

		MapManager oMapManager = oMap.AddComponent<MapManager>();
		oMapManager.m_oGridMap = oGridMap;
		oMapManager.m_oMapSaveLoad = oMap.AddComponent<MapSaveLoad>();
		oMapManager.m_oMapSaveLoad.m_oCameraPlayer = PlayerCamera(oRoot);
		oMapManager.m_bFogOfWar = true;

		MapGeneratorRandom oMapGenerator = oMap.AddComponent<MapGeneratorRandom>();
		oMapGenerator.m_oGridMap = oGridMap;
		oMapGenerator.m_oAutoTileMapHills = oGridMap.m_oAutoTilemapHills;
		oMapGenerator.m_iTreeObjectOnMapIndex = ObjectOnMapType.TREE;
		oMapGenerator.m_iMushroomObjectOnMapIndex = ObjectOnMapType.MUSH_ROOM_VIOLET;
		oMapGenerator.m_iGrassObjectOnMapIndex = ObjectOnMapType.GRASS;
		oMapGenerator.m_iStoneObjectOnMapIndex = ObjectOnMapType.STONE;
		oMapGenerator.m_iCemetaryOnMapIndex = ObjectOnMapType.CEMETARY;
		oMapGenerator.m_iCemetaryEntranceOnMapIndex = ObjectOnMapType.CEMETARY_DOOR;
		oMapGenerator.m_iRoadOnMapIndex = ObjectOnMapType.ROAD;
		oMapGenerator.m_oCharacterSpawnList = new CharacterType[0];
		oMapManager.m_oMapGenerator = oMapGenerator;

		CameraPanning oCameraPanning = PlayerCamera(oRoot).GetComponent<CameraPanning>();
		oCameraPanning.m_oGridMap = oGridMap;
	}

	/// <summary>
	/// A tile layer of the grid: its AutoTilemap with the tk2d tile map it draws in, iNbLayer layers.
	/// </summary>
	static T NewTileMap<T>(string sName, GameObject oParent, int iNbLayer) where T : AutoTilemap
	{
		T oAutoTileMap = NewChild<T>(sName, oParent);
		tk2dTileMap oTileMap = oAutoTileMap.gameObject.AddComponent<tk2dTileMap>();
		tk2dRuntime.TileMap.Layer[] oLayers = new tk2dRuntime.TileMap.Layer[iNbLayer];
		for (int i = 0; i < iNbLayer; ++i)
		{
			oLayers[i] = new tk2dRuntime.TileMap.Layer(oTileMap.width, oTileMap.height);
		}
		oTileMap.Layers = oLayers;
		oAutoTileMap.m_oTileMapSprite = oTileMap;
		return oAutoTileMap;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The input zones' manager (Object2DInputEventManager), the map interaction
	/// (MapBuilderInteraction) with its two full-screen input zones (the screen as the GUI camera
	/// sees it, over which the map is seen), the drag rectangle and the corner selection pool.
	/// </summary>
	static void BuildInteraction(GameObject oRoot)
	{
		// The input zones' manager: the fingers' world positions seen by the GUI camera and the
		// player's camera (in the order of its InputCamera), and the zones' updates.
		Object2DInputEventManager oInputEventManager = NewChild<Object2DInputEventManager>("Object2DInputEventManager", oRoot);
		oInputEventManager.m_oInputCamera = new Camera[] { GUICamera(oRoot), PlayerCamera(oRoot) };

		GameObject oInteraction = NewChild("MapBuilderInteraction", oRoot);
		MapBuilderInteraction oMapBuilderInteraction = oInteraction.AddComponent<MapBuilderInteraction>();
		oMapBuilderInteraction.m_oInputFullScreen = NewChild<Object2DInputEvent>("InputFullScreen", oInteraction);
		oMapBuilderInteraction.m_oInputFullScreenPRess = NewChild<Object2DInputEvent>("InputFullScreenPress", oInteraction);
		foreach (Object2DInputEvent oInput in new Object2DInputEvent[] { oMapBuilderInteraction.m_oInputFullScreen, oMapBuilderInteraction.m_oInputFullScreenPRess })
		{
			oInput.m_fWidth = 2f * GUICamera(oRoot).orthographicSize * GUICamera(oRoot).aspect;
			oInput.m_fHeight = 2f * GUICamera(oRoot).orthographicSize;
		}
		oMapBuilderInteraction.m_oPlayerCamera = PlayerCamera(oRoot);
		oMapBuilderInteraction.m_oGUICamera = GUICamera(oRoot);
		oMapBuilderInteraction.m_oDrawSquare = NewChild<DrawSquare>("DrawSquare", oInteraction);
		oMapBuilderInteraction.m_oCornerSelectionPool = NewPool("CornerSelectionPool", oInteraction, NewCornerSelectionPrefab().gameObject);
		oMapBuilderInteraction.m_oMouseInstruction = NewChild<MouseInstruction>("MouseInstruction", oInteraction);
		oMapBuilderInteraction.m_oMouseInstruction.m_oRightMouse = NewHidden("RightMouse", oMapBuilderInteraction.m_oMouseInstruction.gameObject);
		oMapBuilderInteraction.m_oMouseInstruction.m_oLeftMouse = NewHidden("LeftMouse", oMapBuilderInteraction.m_oMouseInstruction.gameObject);
		oMapBuilderInteraction.m_oMouseInstruction.m_oMiddleMouse = NewHidden("MiddleMouse", oMapBuilderInteraction.m_oMouseInstruction.gameObject);
		foreach (GameObject oHint in new GameObject[] { oMapBuilderInteraction.m_oMouseInstruction.m_oRightMouse, oMapBuilderInteraction.m_oMouseInstruction.m_oLeftMouse, oMapBuilderInteraction.m_oMouseInstruction.m_oMiddleMouse })
		{
			NewChild<TMPro.TextMeshProUGUI>("Text", oHint);
		}

		// The menu of a character's actions, opened on the map.
		ActionsMenu oActionsMenu = NewChild<ActionsMenu>("ActionsMenu", oInteraction);
		oActionsMenu.m_oGUICamera = GUICamera(oRoot);
		oActionsMenu.m_oGameCamera = PlayerCamera(oRoot);
		oActionsMenu.m_oActionMenuItemList = new System.Collections.Generic.List<ActionMenuItem>();
		// An entry of the menu: its text and the zone a click picks it by.
		ActionMenuItem oActionMenuItem = NewWidgets(NewUIPrefab<ActionMenuItem>("ActionMenuItem"));
		oActionMenuItem.gameObject.AddComponent<Object2DInputEvent>();
		oActionsMenu.m_oMenuActionItemPool = NewPool("ActionMenuItemPool", oActionsMenu.gameObject, oActionMenuItem.gameObject);

		// The cursor's icon, text and cost list.
		MouseIcon oMouseIcon = NewChild<MouseIcon>("MouseIcon", oInteraction);
		oMouseIcon.m_oMouseIconList = new GameObject[Enum.GetValues(typeof(MouseIcon.MouseIconType)).Length];
		for (int i = 0; i < oMouseIcon.m_oMouseIconList.Length; ++i)
		{
			oMouseIcon.m_oMouseIconList[i] = NewHidden(((MouseIcon.MouseIconType)i).ToString(), oMouseIcon.gameObject);
		}
		oMouseIcon.m_oMouseText = NewChild<TMPro.TextMeshProUGUI>("MouseText", oMouseIcon.gameObject);
		oMouseIcon.m_oCraftListGUI = NewChild<CraftListGUI>("CraftList", oMouseIcon.gameObject);
		oMouseIcon.m_oTaskGroupType = NewChild<UnityEngine.UI.Image>("TaskGroupType", oMouseIcon.gameObject);
	}

	/// <summary>
	/// The selection marker: four blinking corners.
	/// </summary>
	static CornerSelection NewCornerSelectionPrefab()
	{
		CornerSelectionBlink oCornerSelection = NewPrefab<CornerSelectionBlink>("CornerSelection");
		oCornerSelection.m_oCornerSelectionUpRight = NewChild<AnimateBlink>("UpRight", oCornerSelection.gameObject).gameObject;
		oCornerSelection.m_oCornerSelectionUpLeft = NewChild<AnimateBlink>("UpLeft", oCornerSelection.gameObject).gameObject;
		oCornerSelection.m_oCornerSelectionDownRight = NewChild<AnimateBlink>("DownRight", oCornerSelection.gameObject).gameObject;
		oCornerSelection.m_oCornerSelectionDownLeft = NewChild<AnimateBlink>("DownLeft", oCornerSelection.gameObject).gameObject;
		return oCornerSelection;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A pool with one prefab a type index.
	/// </summary>
	public static PoolManager NewPool(string sName, GameObject oParent, params GameObject[] oPrefabs)
	{
		PoolManager oPool = NewChild<PoolManager>(sName, oParent);
		oPool.m_oPrefabList = oPrefabs;
		return oPool;
	}

	/// <summary>
	/// The scene's prefabs: inactive objects under the scene's root "Prefabs" (beside "World", so
	/// that lookups in the world never meet them), which pools copy.
	/// </summary>
	public static GameObject m_oPrefabs;

	/// <summary>
	/// A new prefab holding a T, inactive, under the scene's "Prefabs".
	/// </summary>
	public static T NewPrefab<T>(string sName) where T : Component
	{
		GameObject oPrefab = new GameObject(sName);
		oPrefab.SetActive(false);
		oPrefab.transform.SetParent(m_oPrefabs.transform, false);
		return oPrefab.AddComponent<T>();
	}
}
