using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The build menu's buttons (their input zones at the class's default size, 20 pixels) lie
	/// in a row along the screen's bottom edge from its left corner, this many pixels apart
	/// (chosen).
	/// </summary>
	public const float F_BUILD_BUTTON_STEP = 24f;

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// Building on the map (jobs J14-J18): the buildings the build menu places (a floor, a wall,
	/// a door, ground decorations; the menu itself is built last, BuildWorld), what the work on
	/// the map shows and gives (the marks over the work, the resources brought in) and the
	/// markers the map interaction shows (previews, progressions, room labels and their type
	/// buttons). The workers' costumes and the floating texts are the base scene's
	/// (Scenes.Managers, Scenes.Panels).
	/// </summary>
	static partial void BuildBuilding(GameObject oRoot)
	{
		BuildWorkIcons(oRoot);
		BuildBuildingPrefabs(oRoot);
		BuildStructurePrefabs(oRoot);
		BuildFurniturePrefabs(oRoot);
		BuildTrapsPrefabs(oRoot);
		BuildBuildingGUI(oRoot);
		BuildMapEditor(oRoot);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The marks over a tree to chop, a rock to dig, a building to repair, a mushroom to pick, a
	/// fire to put out (IconOnObjectManager, one prefab an IconType).
	/// </summary>
	static void BuildWorkIcons(GameObject oRoot)
	{
		IconOnObjectManager oIconManager = NewChild<IconOnObjectManager>("IconOnObjectManager", oRoot.transform.Find("Managers").gameObject);
		IconOnObjectManager.IconType[] oIconTypes = (IconOnObjectManager.IconType[])Enum.GetValues(typeof(IconOnObjectManager.IconType));
		oIconManager.m_oPrefabList = new GameObject[oIconTypes.Length];
		foreach (IconOnObjectManager.IconType eIcon in oIconTypes)
		{
			Transform oIcon = NewPrefab<Transform>(eIcon.ToString());
			NewSprite(oIcon.gameObject);
			oIconManager.m_oPrefabList[(int)eIcon] = oIcon.gameObject;
		}
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The buildings of the build menu: a wooden floor, a wooden wall, a door, the victims' door,
	/// and two decorations set on the ground (a flower, and a stone fountain that a research
	/// unlocks).
	/// </summary>
	static void BuildBuildingPrefabs(GameObject oRoot)
	{
		ObjectOnMapFloor oFloor = NewBuildPrefab<ObjectOnMapFloor>(oRoot, ObjectOnMapType.FLOOR_WOOD);
		oFloor.m_eFloorType = FloorType.FLOOR_WOOD;

		ObjectOnMapWall oWall = NewBuildPrefab<ObjectOnMapWall>(oRoot, ObjectOnMapType.WALL_WOOD);
		oWall.m_eWallType = WallType.WOOD;

		NewBuildPrefab<ObjectOnMapDoor>(oRoot, ObjectOnMapType.DOOR_BASIC);

		// The victims' door (the tutorial's objective of a room with one, J36).
		NewOpeningDoorPrefab<ObjectOnMapDoorVictim>(oRoot, ObjectOnMapType.DOOR_VICTIM);

		NewBuildPrefab<ObjectOnMapBuildGround>(oRoot, ObjectOnMapType.FLOWER);
		NewBuildPrefab<ObjectOnMapBuildGround>(oRoot, ObjectOnMapType.FOUNTAIN_STONE);

		// What the workers bring in from the map (wood, evil wood, stone, metal) is the base
		// scene's (Scenes.Pools: S_SHARED_MATERIALS). (What a picked mushroom gives,
		// ObjectOnMapGetPicked.m_oProduceOnPicked, is scene data the scripts do not give: left
		// empty.)

		// A fire burning on a cell (HeatManager lights them): its flame, picked by the cursor on
		// its cell.
		ObjectOnMapFire oFire = NewObjectOnMapPrefab<ObjectOnMapFire>(oRoot, ObjectOnMapType.FIRE);
		oFire.m_oFireDisplay = NewSprite(oFire.gameObject).gameObject;
		NewMapInput(oFire.gameObject, 1f, 1f);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The markers the map interaction and the buildings take from GUIProvider: a building's
	/// progression (a work's is the base scene's, Scenes.Panels), the previews of a dragged floor, wall or wire and of a dug, cleaned or
	/// watched zone, the marks of the cells being dug, and the rooms' labels with their type
	/// buttons.
	/// </summary>
	static void BuildBuildingGUI(GameObject oRoot)
	{
		GameObject[] oPrefabs = oRoot.GetComponentInChildren<GUIProvider>(true).m_oPrefabList;
		oPrefabs[(int)GUIProvider.GUIType.BUILDING_PROGRESSION] = NewWidgets(NewPrefab<ProgressionGUI>("BuildingProgression")).gameObject;
		foreach (GUIProvider.GUIType eType in new GUIProvider.GUIType[] { GUIProvider.GUIType.FLOOR_PREVIEW, GUIProvider.GUIType.FLOOR_PREVIEW_CAN_T,
			GUIProvider.GUIType.DIG_CELL_ZONE_PREVIEW, GUIProvider.GUIType.DIG_CELL_ZONE_IN_PROGRESS, GUIProvider.GUIType.BLOOD_ZONE_PREVIEW_ADD,
			GUIProvider.GUIType.BLOOD_ZONE_PREVIEW_REMOVE, GUIProvider.GUIType.FIRE_ZONE_PREVIEW_ADD, GUIProvider.GUIType.FIRE_ZONE_PREVIEW_REMOVE })
		{
			Transform oPreview = NewPrefab<Transform>(eType.ToString());
			NewSprite(oPreview.gameObject);
			oPrefabs[(int)eType] = oPreview.gameObject;
		}
		// A rock's cell shows what digging it gives.
		Transform oDigContain = NewPrefab<Transform>(GUIProvider.GUIType.DIG_CELL_ZONE_CONTAIN.ToString());
		NewWidgets(NewChild<CraftListGUI>("CraftList", oDigContain.gameObject));
		oPrefabs[(int)GUIProvider.GUIType.DIG_CELL_ZONE_CONTAIN] = oDigContain.gameObject;
		oPrefabs[(int)GUIProvider.GUIType.WALL_PREVIEW] = NewConnectPreviewPrefab(GUIProvider.GUIType.WALL_PREVIEW).gameObject;
		oPrefabs[(int)GUIProvider.GUIType.WIRE_PREVIEW] = NewConnectPreviewPrefab(GUIProvider.GUIType.WIRE_PREVIEW).gameObject;

		// A room's label, and a room type button (RoomTypeGUI.OnClickSelectTypeButton takes its type).
		oPrefabs[(int)GUIProvider.GUIType.ROOM_TYPE] = NewWidgets(NewPrefab<RoomTypeGUI>(GUIProvider.GUIType.ROOM_TYPE.ToString())).gameObject;
		RoomTypeSelectionButton oRoomTypeButton = NewPrefab<RoomTypeSelectionButton>(GUIProvider.GUIType.ROOM_TYPE_BUTTON.ToString());
		oRoomTypeButton.gameObject.AddComponent<Object2DInputEvent>();
		NewChild<TMPro.TextMeshProUGUI>("Text", oRoomTypeButton.gameObject);
		oPrefabs[(int)GUIProvider.GUIType.ROOM_TYPE_BUTTON] = oRoomTypeButton.gameObject;
	}

	/// <summary>
	/// The preview of a cell of a dragged wall or wire line: its sprite, one look a place in the
	/// line (no art: the first sprite, unscaled, unturned).
	/// </summary>
	static ConnectPreview NewConnectPreviewPrefab(GUIProvider.GUIType eType)
	{
		ConnectPreview oPreview = NewPrefab<ConnectPreview>(eType.ToString());
		oPreview.m_oSprite = NewSprite(oPreview.gameObject);
		int iNbType = (int)WallPreview.WallPreviewType.NB_TYPE;
		oPreview.SpriteIDWallPreview = new int[iNbType];
		oPreview.SpriteIDWallPreviewCant = new int[iNbType];
		oPreview.SpriteIDWallPreviewScale = new Vector2[iNbType];
		oPreview.SpriteIDWallPreviewRotateZ = new float[iNbType];
		for (int i = 0; i < iNbType; ++i)
		{
			oPreview.SpriteIDWallPreviewScale[i] = Vector2.one;
		}
		return oPreview;
	}

	/// <summary>
	/// A door that opens (the victims' door, the electric door): its closed and open drawings in
	/// both directions and its lock, blank sprites (no art).
	/// </summary>
	public static T NewOpeningDoorPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapDoorOpening
	{
		T oDoor = NewBuildPrefab<T>(oRoot, eType);
		oDoor.m_oDoorVertical = NewSprite(oDoor.gameObject).gameObject;
		oDoor.m_oDoorHorizontal = NewSprite(oDoor.gameObject).gameObject;
		oDoor.m_oDoorVerticalOpen = NewSprite(oDoor.gameObject).gameObject;
		oDoor.m_oDoorHorizontalOpen = NewSprite(oDoor.gameObject).gameObject;
		oDoor.m_oDoorLock = NewChild("Lock", oDoor.gameObject);
		return oDoor;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The build menu: one ButtonBuild a type the player builds, that is each row of the item
	/// table whose map object the scenes build as a building (ObjectOnMapBuild), bar the road
	/// the map generator lays. (Built once every area's prefabs are, BuildWorld.) Each button
	/// holds the place of the type's icon and the MAX and stock labels; its input zone masks the
	/// map's and a press on it calls OnClick.
	/// </summary>
	static void BuildBuildMenu(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;
		MapBuilderInteraction oMapBuilderInteraction = oRoot.GetComponentInChildren<MapBuilderInteraction>(true);
		GameObject oBuildMenu = NewChild("BuildMenu", oGUI);
		int iButton = 0;
		int iPerRow = (int)(Screen.width / F_BUILD_BUTTON_STEP) - 1;
		foreach (ObjectOnMapType eType in ItemsDataBase.Instance.Rows.Keys)
		{
			GameObject oPrefab = ObjectOnMapPrefab(oRoot, eType);
			if (oPrefab == null || oPrefab.GetComponent<ObjectOnMapBuild>() == null || eType == ObjectOnMapType.ROAD) continue;
			GameObject oButtonObject = NewChild("ButtonBuild" + eType, oBuildMenu);
			oButtonObject.transform.localPosition = new Vector3(-Screen.width / 2f + (iButton % iPerRow + 1) * F_BUILD_BUTTON_STEP, -Screen.height / 2f + (iButton / iPerRow + 1) * F_BUILD_BUTTON_STEP, 0f);
			Object2DInputEvent oInput = oButtonObject.AddComponent<Object2DInputEvent>();
			ButtonBuild oButton = oButtonObject.AddComponent<ButtonBuild>();
			CallOnTap(oInput, oButton, "OnClick");
			oButton.m_eObjectOnMapType = eType;
			oButton.m_oFullScreenMask = oMapBuilderInteraction.m_oInputFullScreen;
			NewWidgets(oButton);
			iButton++;
		}
	}

	/// <summary>
	/// The build menu's button of eType.
	/// </summary>
	public static ButtonBuild BuildButton(ObjectOnMapType eType)
	{
		foreach (ButtonBuild oButton in UnityEngine.Object.FindObjectsOfType<ButtonBuild>())
		{
			if (oButton.m_eObjectOnMapType == eType) return oButton;
		}
		return null;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The map editor and its switch (MapEditorActivate): the editor's tools
	/// (MapEditionOperation, which has no member) hidden until switched on, the map camera whose
	/// zoom (ZoomCameraMap) gives the editor room around the map, the switch's label and its
	/// input zone (the class's default size), at the screen's top right corner (chosen), whose
	/// press calls ShowHideEditor.
	/// </summary>
	static void BuildMapEditor(GameObject oRoot)
	{
		GameObject oEditor = NewHidden("MapEditor", oRoot);
		oEditor.AddComponent<MapEditionOperation>();
		Camera oMapCamera = NewChild<Camera>("MapCamera", oEditor);
		oMapCamera.orthographic = true;
		ZoomCameraMap oZoomCameraMap = oMapCamera.gameObject.AddComponent<ZoomCameraMap>();
		oZoomCameraMap.m_oCamerasZoom = new Camera[] { oMapCamera };
		oZoomCameraMap.m_oCameraRef = oMapCamera;

		MapEditorActivate oMapEditorActivate = NewChild<MapEditorActivate>("MapEditorActivate", oRoot.transform.Find("GUI").gameObject);
		oMapEditorActivate.m_oMapEditor = oEditor;
		oMapEditorActivate.m_oZoomCameraMap = oZoomCameraMap;
		oMapEditorActivate.m_oButtonLabel = NewChild<tk2dTextMesh>("Label", oMapEditorActivate.gameObject);
		oMapEditorActivate.transform.localPosition = new Vector3(Screen.width / 2f - F_BUILD_BUTTON_STEP, Screen.height / 2f - F_BUILD_BUTTON_STEP, 0f);
		CallOnTap(oMapEditorActivate.gameObject.AddComponent<Object2DInputEvent>(), oMapEditorActivate, "ShowHideEditor");
	}
}
