using System;
using System.Linq;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The materials the crafters of the economy take and make (the basic bench's products and
	/// the raw materials) besides the shared ones (S_SHARED_MATERIALS: gold, stone, wood...), as
	/// stacks on the ground counted in the inventory.
	/// </summary>
	public static readonly ObjectOnMapType[] S_ECONOMY_MATERIALS =
	{
		ObjectOnMapType.COG, ObjectOnMapType.STONE_BRICK, ObjectOnMapType.GOLD_NUGGET,
	};

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The mansion's economy (crafting, research, energy, storage): the crafts' GUI objects, the icons of its objects,
	/// the crafters, storages and energy objects, and their panels.
	/// </summary>
	static partial void BuildEconomy(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;

		BuildEconomyGUI(oRoot);
		EnsureQuantityPrefabs(oRoot, S_ECONOMY_MATERIALS);
		// The research points are counted, not dropped (ResearchManager takes them as they are
		// made), but their map object, a stack, gives their title and description to the panels.
		EnsureQuantityPrefabs(oRoot, ObjectOnMapType.RESEARCH_POINT_BASIC, ObjectOnMapType.RESEARCH_POINT_ADVANCED);
		BuildCrafterPrefabs(oRoot);
		BuildEnergyPrefabs(oRoot);
		BuildStoragePrefabs(oRoot);
		BuildCraftPanel(oGUI);
		BuildResearchPanel(oGUI);
		BuildObjectOnMapPanel(oRoot, oGUI);
		BuildStoragePanel(oGUI);
		// The panels list objects of any type (a storage lists all it may hold): an icon a type.
		foreach (ObjectOnMapType eType in Enum.GetValues(typeof(ObjectOnMapType)))
		{
			if (eType != ObjectOnMapType.NO_OBJECT && eType != ObjectOnMapType.LAST_TYPE) SetIconPrefab(oRoot, eType);
		}
	}

	/// <summary>
	/// The GUI object the crafts show on the map: their progression bar. (The costumes, the info
	/// texts, the floating texts and the generic progression bar the crafting tasks also reach are
	/// the base scene's: Scenes.Managers, Scenes.Panels.)
	/// </summary>
	static void BuildEconomyGUI(GameObject oRoot)
	{
		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.CRAFTING_PROGRESSION, NewWidgets(NewUIPrefab<ProgressionGUI>("CraftingProgression")).gameObject);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The crafters of the economy: the basic bench and the basic research bench, each a
	/// furniture drawn by its sprite with the place its worker stands (WorkingPosition, the cell
	/// below its own).
	/// </summary>
	static void BuildCrafterPrefabs(GameObject oRoot)
	{
		NewCrafterPrefab<ObjectOnMapBench>(oRoot, ObjectOnMapType.BENCH_BASIC);
		NewCrafterPrefab<ObjectOnMapResearchBenchBasic>(oRoot, ObjectOnMapType.RESEARCH_BENCH_BASIC);
		EnsureQuantityPrefabs(oRoot, ObjectOnMapType.PLANK_WOOD_NORMAL, ObjectOnMapType.PLANK_WOOD_EVIL, ObjectOnMapType.METAL_PLATE);
	}

	public static T NewCrafterPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapCrafter
	{
		T oCrafter = NewBuildPrefab<T>(oRoot, eType);
		NewWorkingPosition(oCrafter.gameObject);
		return oCrafter;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The energy grid's objects: the wire (under the ground, drawn in the wire tile layers), the
	/// wood generator (a store of wood it burns, refilled by the workers), the small battery, the
	/// manual switch (set on a wire, its lever turns) and the advanced bench, a crafter that draws
	/// power (more while crafting) and works only when powered. Each object joins the grid at its
	/// plug (EnergyPlug, shown by the GUI on its own cell); the wire at its cell.
	/// </summary>
	static void BuildEnergyPrefabs(GameObject oRoot)
	{
		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.ENERGY_PLUG, NewWidgets(NewUIPrefab<EnergyPlug>("EnergyPlug")).gameObject);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.UNPLUG, NewUIPrefab<RectTransform>("Unplug").gameObject);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.WRONG_NO_ENERGY, NewUIPrefab<RectTransform>("NoEnergy").gameObject);
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.RELOAD_REFILL, NewUIPrefab<RectTransform>("ReloadRefill").gameObject);

		ObjectOnMapBuildUnderground oWire = NewObjectOnMapPrefab<ObjectOnMapBuildUnderground>(oRoot, ObjectOnMapType.ELECTRICITY_WIRE);
		oWire.gameObject.AddComponent<ObjectOnMapFuncEnergyWire>();

		ObjectOnMapFurniture oGenerator = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.ELECTRICITY_WOOD_GENERATOR);
		oGenerator.gameObject.AddComponent<ObjectOnMapFuncRefill>();
		AddPlug(oGenerator.gameObject.AddComponent<ObjectOnMapFuncEnergyGeneratorFromResource>());

		ObjectOnMapFurniture oBattery = NewBuildPrefab<ObjectOnMapFurniture>(oRoot, ObjectOnMapType.ELECTRICITY_BATTERY_SMALL);
		AddPlug(oBattery.gameObject.AddComponent<ObjectOnMapFuncEnergyBattery>());

		ObjectOnMapBenchAdvanced oBenchAdvanced = NewCrafterPrefab<ObjectOnMapBenchAdvanced>(oRoot, ObjectOnMapType.BENCH_ADVANCED);
		AddPlug(oBenchAdvanced.gameObject.AddComponent<ObjectOnMapFuncEnergyConsumeVariable>());
		oBenchAdvanced.gameObject.AddComponent<ObjectOnMapFuncActiveOnEnergy>();

		ObjectOnMapBuildUnderground oSwitch = NewObjectOnMapPrefab<ObjectOnMapBuildUnderground>(oRoot, ObjectOnMapType.ELECTRICITY_SWITCH_MANUAL);
		ObjectOnMapFuncEnergySwitch oSwitchFunc = NewWidgets(oSwitch.gameObject.AddComponent<ObjectOnMapFuncEnergySwitch>());
		oSwitchFunc.m_oRotationAxis = NewChild("Lever", oSwitch.gameObject);
	}

	/// <summary>
	/// The plug of an energy object: a child at the centre of the object's first cell that shows
	/// the plug (GUIProviderSpawnEnergyPlug) and gives the cell the object joins the grid at.
	/// </summary>
	static void AddPlug(ObjectOnMapFuncEnergy oEnergy)
	{
		GameObject oPlug = NewChild("Plug", oEnergy.gameObject);
		oPlug.transform.localPosition = new Vector3(F_CELL_SIZE * 0.5f, -F_CELL_SIZE * 0.5f, 0f);
		GUIProviderSpawnEnergyPlug oSpawn = oPlug.AddComponent<GUIProviderSpawnEnergyPlug>();
		oSpawn.m_oSpawnType = GUIProvider.GUIType.ENERGY_PLUG;
		oSpawn.m_oEnergy = oEnergy;
		oSpawn.m_oParent = oEnergy.gameObject;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The generic storage: a stockpile on the ground of 2 x 2 cells, one slot a cell
	/// (ObjectOnMapFuncStorageWoodArea), that takes every object the player may store until he
	/// narrows it in the storage panel: the categories the item table fills (a category with no
	/// object in the table has no list in StorageManager).
	/// </summary>
	static void BuildStoragePrefabs(GameObject oRoot)
	{
		ObjectOnMapBuildGround oStorage = NewBuildPrefab<ObjectOnMapBuildGround>(oRoot, ObjectOnMapType.STORAGE_GENERIC);
		oStorage.m_iGridWidth = 2;
		oStorage.m_iGridHeight = 2;
		ObjectOnMapFuncStorageWoodArea oArea = oStorage.gameObject.AddComponent<ObjectOnMapFuncStorageWoodArea>();
		oArea.m_oItemCategoryListDefaultSelected = ItemsDataBase.Instance.Rows.Values.Select(o => o._ITEM_CATEGORY).Distinct().ToArray();
	}

	/// <summary>
	/// The storage panel (StoragePanel): the list of the types the storage may hold, one row
	/// (StorageUIItem: icon, title, stored quantity, accepted mark) a type from its pool.
	/// </summary>
	static void BuildStoragePanel(GameObject oGUI)
	{
		StoragePanel oStoragePanel = NewWidgets(NewPanel<StoragePanel>("StoragePanel", oGUI));
		oStoragePanel.m_oItemList = NewWidgets(NewChild<GameListView>("ItemList", oStoragePanel.m_oPanelDisplayRoot));
		oStoragePanel.m_oGUIFollowIngame = NewChild<GUIFollowIngame>("Follow", oStoragePanel.m_oPanelDisplayRoot);
		StorageUIItem oItem = NewWidgets(NewUIPrefab<StorageUIItem>("StorageItem"));
		oItem.m_oCraflist = NewChild<CraftListGUI>("Type", oItem.gameObject);
		oStoragePanel.m_oPoolItem = NewPool("ItemPool", oStoragePanel.gameObject, oItem.gameObject);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The panel of the selected map object (ObjectOnMapPanel: title, description, and the
	/// sub-menus stacked under them, each shown for the objects it applies to), unless the scene
	/// has one.
	/// </summary>
	static void BuildObjectOnMapPanel(GameObject oRoot, GameObject oGUI)
	{
		if (oRoot.GetComponentInChildren<ObjectOnMapPanel>(true) != null) return;

		ObjectOnMapPanel oPanel = NewPanel<ObjectOnMapPanel>("ObjectOnMapPanel", oGUI);
		NewWidgets(oPanel);
		oPanel.m_oPanelRecTransform = NewUI<Object2DInputEvent>("Frame", oPanel.m_oPanelDisplayRoot).GetComponent<RectTransform>();
		GameObject oMenus = oPanel.m_oAnchorDefault;
		oPanel.m_oSubMenuRecycle = NewSubMenu<ObjectOnMapPanelSubMenuRecycle>(oMenus);
		oPanel.m_oSubPriority = NewSubMenu<ObjectOnMapSubMenuSubPriority>(oMenus);
		oPanel.m_oUserActivate = NewSubMenu<ObjectOnMapPanelSubMenuUserActive>(oMenus);
		oPanel.m_oCraftPrice = NewSubMenu<ObjectOnMapPanelSubMenuCraftPrice>(oMenus);
		((ObjectOnMapPanelSubMenuCraftPrice)oPanel.m_oCraftPrice.m_oSubMenu).m_oCraftListGUI = NewChild<CraftListGUI>("Price", oPanel.m_oCraftPrice.m_oSubMenu.gameObject);
		oPanel.m_oRefill = NewRefillSubMenu(oMenus, ObjectOnMapPanelSubMenuRefillReload.RefillOrReload.REFILL);
		oPanel.m_oReload = NewRefillSubMenu(oMenus, ObjectOnMapPanelSubMenuRefillReload.RefillOrReload.RELOAD);
		oPanel.m_oAttractor = NewSubMenu<ObjectOnMapPanelSubMenuAttractor>(oMenus);
		oPanel.m_oTargetType = NewSubMenu<ObjectOnMapPanelSubMenuTargetType>(oMenus);
		// The target sub-menu's four family buttons (victims, monsters, hunters, forest creatures).
		ObjectOnMapPanelSubMenuTargetType oTargetType = (ObjectOnMapPanelSubMenuTargetType)oPanel.m_oTargetType.m_oSubMenu;
		oTargetType.m_oFamillybutton = new ButtonSelectFamilly[4];
		for (int i = 0; i < oTargetType.m_oFamillybutton.Length; ++i)
		{
			oTargetType.m_oFamillybutton[i] = NewWidgets(NewChild<ButtonSelectFamilly>("Familly" + i, oTargetType.gameObject));
		}
		oPanel.m_oEnergyBattery = NewSubMenu<ObjectOnMapPanelSubMenuEnergyBattery>(oMenus);
		((ObjectOnMapPanelSubMenuEnergyBattery)oPanel.m_oEnergyBattery.m_oSubMenu).m_oGaugeBattery = NewWidgets(NewChild<GaugeBattery>("Gauge", oPanel.m_oEnergyBattery.m_oSubMenu.gameObject));
		oPanel.m_oEnergyDelta = NewSubMenu<ObjectOnMapPanelSubMenuEnergyDelta>(oMenus);
		oPanel.m_oEnergyWire = NewSubMenu<ObjectOnMapPanelSubMenuEnergyWire>(oMenus);
		oPanel.m_oEnergySwitch = NewSubMenu<ObjectOnMapPanelSubMenuEnergySwitch>(oMenus);
		oPanel.m_oEvilfinger = NewSubMenu<ObjectOnMapPanelSubMenuEvilFinger>(oMenus);
		((ObjectOnMapPanelSubMenuEvilFinger)oPanel.m_oEvilfinger.m_oSubMenu).m_oEvilFinger = NewWidgets(NewChild<GaugeEvilFinger>("Gauge", oPanel.m_oEvilfinger.m_oSubMenu.gameObject));
		oPanel.m_oAlarm = NewSubMenu<ObjectOnMapPanelSubMenuAlarm>(oMenus);
	}

	static ObjectOnMapPanel.SubMenu NewSubMenu<T>(GameObject oParent) where T : ObjectOnMapPanelSubMenu
	{
		ObjectOnMapPanel.SubMenu oSubMenu = new ObjectOnMapPanel.SubMenu();
		oSubMenu.m_oSubMenu = NewWidgets(NewHidden(typeof(T).Name, oParent).AddComponent<T>());
		return oSubMenu;
	}

	static ObjectOnMapPanel.SubMenu NewRefillSubMenu(GameObject oParent, ObjectOnMapPanelSubMenuRefillReload.RefillOrReload eKind)
	{
		ObjectOnMapPanel.SubMenu oSubMenu = NewSubMenu<ObjectOnMapPanelSubMenuRefillReload>(oParent);
		ObjectOnMapPanelSubMenuRefillReload oRefill = (ObjectOnMapPanelSubMenuRefillReload)oSubMenu.m_oSubMenu;
		oRefill.name = eKind.ToString();
		oRefill.m_oRefillOrReload = eKind;
		oRefill.m_oRefillType = NewChild<CraftListGUI>("Type", oRefill.gameObject);
		oRefill.m_oRefillGauge = NewWidgets(NewChild<GaugeRefill>("Gauge", oRefill.gameObject));
		oRefill.m_oRefillGauge.m_oOverlay = NewWidgets(NewChild<OverlayTargetInfo>("Overlay", oRefill.m_oRefillGauge.gameObject));
		return oSubMenu;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The craft panel (CraftPanel): its recipe and queue lists, fed by one pool (0: a recipe,
	/// CraftReceipeGUI; 1: a queue entry, CraftQueueGUI), the needs and products of the selected
	/// recipe, the quantity buttons' texts (one of each) and the follow of the crafter on screen.
	/// </summary>
	static void BuildCraftPanel(GameObject oGUI)
	{
		CraftPanel oCraftPanel = NewWidgets(NewPanel<CraftPanel>("CraftPanel", oGUI));
		oCraftPanel.m_oGUIFollowIngame = NewChild<GUIFollowIngame>("Follow", oCraftPanel.m_oPanelDisplayRoot);
		oCraftPanel.m_oCraftListGUINeeds = NewChild<CraftListGUI>("Needs", oCraftPanel.m_oPanelDisplayRoot);
		oCraftPanel.m_oCraftListGUIProduce = NewChild<CraftListGUI>("Produce", oCraftPanel.m_oPanelDisplayRoot);
		oCraftPanel.m_oReceipeList = NewWidgets(NewChild<GameListView>("ReceipeList", oCraftPanel.m_oPanelDisplayRoot));
		oCraftPanel.m_oQueueList = NewWidgets(NewChild<GameListView>("QueueList", oCraftPanel.m_oPanelDisplayRoot));
		oCraftPanel.m_NumberAddedSmall = new TMPro.TextMeshProUGUI[] { NewChild<TMPro.TextMeshProUGUI>("AddSmall", oCraftPanel.gameObject) };
		oCraftPanel.m_NumberAddedBig = new TMPro.TextMeshProUGUI[] { NewChild<TMPro.TextMeshProUGUI>("AddBig", oCraftPanel.gameObject) };
		oCraftPanel.m_NumberRemoveSmall = new TMPro.TextMeshProUGUI[] { NewChild<TMPro.TextMeshProUGUI>("RemoveSmall", oCraftPanel.gameObject) };
		oCraftPanel.m_NumberRemoveBig = new TMPro.TextMeshProUGUI[] { NewChild<TMPro.TextMeshProUGUI>("RemoveBig", oCraftPanel.gameObject) };

		CraftReceipeGUI oReceipe = NewWidgets(NewUIPrefab<CraftReceipeGUI>("Receipe"));
		oReceipe.m_oCraftListGUI = NewChild<CraftListGUI>("Produce", oReceipe.gameObject);
		CraftQueueGUI oQueue = NewWidgets(NewUIPrefab<CraftQueueGUI>("CraftQueue"));
		oQueue.m_oCraftListGUI = NewChild<CraftListGUI>("Produce", oQueue.gameObject);
		oCraftPanel.m_oReceipePool = NewPool("ReceipePool", oCraftPanel.gameObject, oReceipe.gameObject, oQueue.gameObject);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The research panel (ResearchPanel), closed: one ResearchItem a research of the table, in
	/// its order, under the panel's research root, and the selected research's side panel (name,
	/// description, unlocks, point costs, start and cancel buttons), with the box that asks for
	/// research points. Its object is inactive until the player opens it (the panel shows itself
	/// when enabled).
	/// </summary>
	static void BuildResearchPanel(GameObject oGUI)
	{
		GameObject oObject = NewHidden("ResearchPanel", oGUI);
		ResearchPanel oResearchPanel = oObject.AddComponent<ResearchPanel>();
		oResearchPanel.m_oPanelDisplayRoot = NewHidden("Display", oObject);
		NewWidgets(oResearchPanel);
		oResearchPanel.m_oUnlockIcons = new GameObject[] { NewChild("Unlock0", oResearchPanel.m_oRightPanelRoot), NewChild("Unlock1", oResearchPanel.m_oRightPanelRoot), NewChild("Unlock2", oResearchPanel.m_oRightPanelRoot) };
		oResearchPanel.m_oSelectedCraftListGUI = NewChild<CraftListGUI>("Cost", oResearchPanel.m_oRightPanelRoot);
		oResearchPanel.m_oBasicResearchPoint = NewWidgets(NewChild<GaugeResource>("BasicPoints", oResearchPanel.m_oRightPanelRoot));
		oResearchPanel.m_oAdvancedResearchPoint = NewWidgets(NewChild<GaugeResource>("AdvancedPoints", oResearchPanel.m_oRightPanelRoot));
		oResearchPanel.m_oMessageBox = NewPanel<InGamePanel>("NeedResearchPointBox", oObject);

		foreach (ResearchType eResearch in ResearchDataBase.Instance.Rows.Keys)
		{
			ResearchItem oItem = NewWidgets(NewChild<ResearchItem>(eResearch.ToString(), oResearchPanel.m_oResearchRoot));
			oItem.m_eResearchType = eResearch;
			oItem.m_oSelectedCraftListGUI = NewChild<CraftListGUI>("Cost", oItem.gameObject);
		}
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The icon of eType (ObjectOnMapIcon: its image, the quantity texts) the interface shows in
	/// lists and panels, unless the scene has one already.
	/// </summary>
	public static void SetIconPrefab(GameObject oRoot, ObjectOnMapType eType)
	{
		ObjectOnMapIcons oIcons = oRoot.GetComponentInChildren<ObjectOnMapIcons>(true);
		if (oIcons.m_oPrefabList[(int)eType] == null)
		{
			ObjectOnMapIcon oIcon = NewUIPrefab<ObjectOnMapIcon>("Icon" + eType);
			NewChild<UnityEngine.UI.Image>("Image", oIcon.gameObject);
			oIcons.m_oPrefabList[(int)eType] = NewWidgets(oIcon).gameObject;
		}
	}
}
