using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The materials the crafters of the economy take and make (the basic bench's products and
	/// the raw materials), as stacks on the ground counted in the inventory.
	/// </summary>
	public static readonly ObjectOnMapType[] S_ECONOMY_MATERIALS =
	{
		ObjectOnMapType.GOLD, ObjectOnMapType.COG, ObjectOnMapType.STONE_BRICK, ObjectOnMapType.GOLD_NUGGET,
		ObjectOnMapType.STONE, ObjectOnMapType.WOOD_NORMAL,
	};

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The mansion's economy (crafting, research, energy, storage): the managers its tasks reach
	/// (costumes, info texts, floating texts, the in-game GUI objects), the icons of its objects,
	/// the crafters, storages and energy objects, and their panels.
	/// </summary>
	static partial void BuildEconomy(GameObject oRoot)
	{
		GameObject oManagers = oRoot.transform.Find("Managers").gameObject;
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;

		BuildEconomyManagers(oRoot, oManagers, oGUI);
		foreach (ObjectOnMapType eMaterial in S_ECONOMY_MATERIALS)
		{
			if (ObjectOnMapPrefab(oRoot, eMaterial) == null) NewQuantityPrefab<ObjectOnMapQuantityType>(oRoot, eMaterial);
		}
		// The research points are counted, not dropped (ResearchManager takes them as they are
		// made), but their map object, a stack, gives their title and description to the panels.
		foreach (ObjectOnMapType ePoints in new ObjectOnMapType[] { ObjectOnMapType.RESEARCH_POINT_BASIC, ObjectOnMapType.RESEARCH_POINT_ADVANCED })
		{
			if (ObjectOnMapPrefab(oRoot, ePoints) == null) NewQuantityPrefab<ObjectOnMapQuantityType>(oRoot, ePoints);
		}
		BuildCrafterPrefabs(oRoot);
		BuildCraftPanel(oRoot, oGUI);
		BuildResearchPanel(oRoot, oGUI);
		foreach (ObjectOnMapType eType in S_ECONOMY_MATERIALS) SetIconPrefab(oRoot, eType);
		foreach (ObjectOnMapType eType in new ObjectOnMapType[] { ObjectOnMapType.BENCH_BASIC, ObjectOnMapType.RESEARCH_BENCH_BASIC, ObjectOnMapType.RESEARCH_POINT_BASIC, ObjectOnMapType.RESEARCH_POINT_ADVANCED, ObjectOnMapType.SMOKER })
		{
			SetIconPrefab(oRoot, eType);
		}
	}

	/// <summary>
	/// The prefab ObjectOnMapManager copies for eType, null while none is set.
	/// </summary>
	public static GameObject ObjectOnMapPrefab(GameObject oRoot, ObjectOnMapType eType)
	{
		return oRoot.GetComponentInChildren<ObjectOnMapManager>(true).m_oPrefabList[(int)eType];
	}

	/// <summary>
	/// A T on its own object under oParent unless the scene has one already (several areas' tasks
	/// reach the same manager).
	/// </summary>
	static T EnsureChild<T>(GameObject oRoot, GameObject oParent) where T : Component
	{
		T oExisting = oRoot.GetComponentInChildren<T>(true);
		return oExisting != null ? oExisting : NewChild<T>(typeof(T).Name, oParent);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The managers the crafting tasks reach: the costumes the workers wear (one blank costume a
	/// CostumeType), the objects' titles and descriptions, the floating texts, and the GUI objects
	/// shown on the map (the crafting progression bar).
	/// </summary>
	static void BuildEconomyManagers(GameObject oRoot, GameObject oManagers, GameObject oGUI)
	{
		if (oRoot.GetComponentInChildren<CostumeManager>(true) == null)
		{
			CostumeManager oCostumeManager = NewChild<CostumeManager>("CostumeManager", oManagers);
			int iNbCostume = Enum.GetValues(typeof(CostumeManager.CostumeType)).Length - 1;
			oCostumeManager.m_oPrefabList = new GameObject[iNbCostume];
			for (int i = 0; i < iNbCostume; ++i)
			{
				oCostumeManager.m_oPrefabList[i] = NewPrefab<Costume>("Costume" + (CostumeManager.CostumeType)i).gameObject;
			}
		}
		EnsureChild<InfoManager>(oRoot, oManagers);

		if (oRoot.GetComponentInChildren<TextFeedBack>(true) == null)
		{
			TextFeedBack oTextFeedBack = NewChild<TextFeedBack>("TextFeedBack", oGUI);
			GameObject oText = NewPrefab<RectTransform>("FeedBackText").gameObject;
			NewChild<TMPro.TextMeshProUGUI>("Text", oText);
			oTextFeedBack.m_oTextPoolManager = NewPool("TextPool", oTextFeedBack.gameObject, oText);
		}

		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		if (oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.CRAFTING_PROGRESSION] == null)
		{
			oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.CRAFTING_PROGRESSION] = NewWidgets(NewUIPrefab<ProgressionGUI>("CraftingProgression")).gameObject;
		}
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
	}

	public static T NewCrafterPrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapCrafter
	{
		T oCrafter = NewBuildPrefab<T>(oRoot, eType);
		GameObject oWorkingPosition = NewChild("WorkingPosition", oCrafter.gameObject);
		oWorkingPosition.transform.localPosition = new Vector3(F_CELL_SIZE * 0.5f, -F_CELL_SIZE * 1.5f, 0f);
		NewWidgets(oWorkingPosition.AddComponent<WorkingPosition>());
		return oCrafter;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The craft panel (CraftPanel): its recipe and queue lists, fed by one pool (0: a recipe,
	/// CraftReceipeGUI; 1: a queue entry, CraftQueueGUI), the needs and products of the selected
	/// recipe, the quantity buttons' texts (one of each) and the follow of the crafter on screen.
	/// </summary>
	static void BuildCraftPanel(GameObject oRoot, GameObject oGUI)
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
	static void BuildResearchPanel(GameObject oRoot, GameObject oGUI)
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
