using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The mansion's economy: crafting (J24), research (J25), the energy grid
/// (J26), storage and hauling (J27), each played in a new game of the start program (StartChain)
/// with its objects built near the team's start cell through the build menu and the mouse, the
/// cheat "build" on (built at once, as the tests need them finished).
/// </summary>
public class EconomyTests : ChainTests
{
	readonly ITestOutputHelper m_oOut;

	public EconomyTests(ITestOutputHelper oOut) : base("economy", 100000)
	{
		m_oOut = oOut;
		NewGame();
	}

	// The wooden floor dragged from oFrom to oTo, which furniture (the benches, the generator, the
	// battery) and the place a worker stands at it (the cell below a bench) are set on; the cheat
	// "build" on. (Three rows from the furniture's down: the room's label, at its centre, is then
	// not where the furniture is set.)
	static void Floor(IntVector2 oFrom, IntVector2 oTo)
	{
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		BuildingTests.Drag(oFrom, oTo);
		RightClick();
	}

	// A bench (or other furniture) of eType on free ground near the start, on its floor.
	internal static T Bench<T>(ObjectOnMapType eType) where T : ObjectOnMapBuild
	{
		IntVector2 oCell = FreeCellNearStart(1, 1, 3);
		Floor(oCell, new IntVector2(oCell.x, oCell.y - 2));
		return Build<T>(eType, oCell);
	}

	// Three rows of iNbWire floor cells on free ground near the start (from the cell returned
	// first), a line of wires dragged along the first, the wood generator on its first cell, the
	// small battery iBattery cells and the advanced bench iBench cells along it, all built.
	static (IntVector2, ObjectOnMapBuild[], ObjectOnMapBuild, ObjectOnMapFuncEnergyBattery, ObjectOnMapBenchAdvanced) EnergyLine(int iNbWire, int iBattery, int iBench)
	{
		IntVector2 oCell = FreeCellNearStart(iNbWire, 1, 3);
		IntVector2 oEnd = new IntVector2(oCell.x + iNbWire - 1, oCell.y);
		Floor(oCell, new IntVector2(oEnd.x, oEnd.y - 2));
		Scenes.BuildButton(ObjectOnMapType.ELECTRICITY_WIRE).OnClick();
		BuildingTests.Drag(oCell, oEnd);
		RightClick();
		ObjectOnMapBuild[] oWires = Enumerable.Range(0, iNbWire).Select(i => GridMap.m_sGridMap.GetObjectOnMapList<ObjectOnMapBuild>(new IntVector2(oCell.x + i, oCell.y)).Single(o => o.GetObjectOnMapType() == ObjectOnMapType.ELECTRICITY_WIRE)).ToArray();
		ObjectOnMapBuild oGenerator = Build<ObjectOnMapBuild>(ObjectOnMapType.ELECTRICITY_WOOD_GENERATOR, oCell);
		ObjectOnMapFuncEnergyBattery oBattery = Build<ObjectOnMapBuild>(ObjectOnMapType.ELECTRICITY_BATTERY_SMALL, new IntVector2(oCell.x + iBattery, oCell.y)).GetComponent<ObjectOnMapFuncEnergyBattery>();
		ObjectOnMapBenchAdvanced oBench = Build<ObjectOnMapBenchAdvanced>(ObjectOnMapType.BENCH_ADVANCED, new IntVector2(oCell.x + iBench, oCell.y));
		return (oCell, oWires, oGenerator, oBattery, oBench);
	}

	// A free cell near the start cell whose iWidth x iHeight footprint (down from it) and the row
	// below are empty ground.
	static IntVector2 FreeCellNearStart(int iWidth, int iHeight, int iMinDistance)
	{
		GridMap oGrid = GridMap.m_sGridMap;
		IntVector2 oStart = oGrid.m_oCharacterStartPosition;
		for (int iRadius = iMinDistance; iRadius < 30; ++iRadius)
		{
			for (int x = oStart.x - iRadius; x <= oStart.x + iRadius; ++x)
			{
				for (int y = oStart.y - iRadius; y <= oStart.y + iRadius; ++y)
				{
					bool bFree = true;
					for (int i = -1; i <= iWidth && bFree; ++i)
					{
						for (int j = -iHeight - 1; j <= 1 && bFree; ++j)
						{
							bFree = oGrid.IsValidGridCoordinate(x + i, y + j) && oGrid.m_oObjectOnMap[x + i, y + j].Count == 0 && oGrid.m_iRockType[x + i, y + j] == 0;
						}
					}
					if (bFree) return new IntVector2(x, y);
				}
			}
		}
		throw new InvalidOperationException("no free cell near the start");
	}

	// The first monster of the team, given the task group eGroup as the task panel's switch does.
	static Monster Worker(TaskManager.TaskGroupType eGroup)
	{
		Monster oWorker = Monster.m_sMonsterActiveList.First();
		oWorker.m_oCharaterAI.SetTaskUserActive(eGroup, true);
		return oWorker;
	}

	void Report()
	{
		foreach (Exception oError in EngineHost.Errors.Take(3)) m_oOut.WriteLine(oError.ToString());
	}

	// J24: the craft panel of a basic bench (what selecting the bench opens) queues two golds;
	// a worker of the factory group fetches the stones each craft needs, crafts at the bench and
	// the golds land in the inventory, the stones spent (the gold recipe's, from the item table).
	[Fact]
	public void J24_CraftPanelQueuesGoldAndAWorkerCraftsItFromStones()
	{
		Worker(TaskManager.TaskGroupType.FACTORY);
		ObjectOnMapBench oBench = Bench<ObjectOnMapBench>(ObjectOnMapType.BENCH_BASIC);
		IntVector2 oCell = oBench.m_oGridPosition;
		int iNeed = GoldNeed(oBench);
		Inventory.m_sInventory.Drop(5, ObjectOnMapType.STONE, new IntVector2(oCell.x + 2, oCell.y), 0f);
		Assert.Equal(5, InInventory(ObjectOnMapType.STONE));

		oBench.ShowCraftPanel();
		CraftPanel oPanel = CraftPanel.m_sCraftPanel;
		Assert.Equal(4, oPanel.m_oReceipeList.m_oItemList.Count);
		m_oChain.Click(oPanel.m_oReceipeList.m_oItemList[0].GetComponent<CraftReceipeGUI>(), "OnClick", "gold");
		m_oChain.Click(oPanel, "OnAddNumberCraft", "+1");
		m_oChain.Click(oPanel, "OnCraft", "craft");
		Assert.Equal(2, oBench.m_oReceipeQueueToCraft.Single().m_iNbCopy);
		Assert.Single(oPanel.m_oQueueList.m_oItemList);

		Assert.True(m_oChain.RunUntil(() => oBench.m_oReceipeQueueToCraft.Count == 0 || m_oChain.m_iFrame > 3000));
		Report();
		Assert.Equal(2, InInventory(ObjectOnMapType.GOLD));
		Assert.Equal(5 - 2 * iNeed, InInventory(ObjectOnMapType.STONE));
		Assert.Empty(oPanel.m_oQueueList.m_oItemList);
		Assert.Empty(ToDoCraftBench.m_sToDoCraftBench.m_oTodoTaskList);
		Assert.Empty(EngineHost.Errors);

		// The letter desk, built once the panel is closed: its craft panel queues 3
		// letters, whose materials (the item table's recipe) are dropped; a worker of the
		// communication group writes them at the desk.
		Worker(TaskManager.TaskGroupType.COMMUNICATION);
		m_oChain.Click(oPanel, "Hide", "close");
		ObjectOnMapPressDesk oDesk = Bench<ObjectOnMapPressDesk>(ObjectOnMapType.PRESS_DESK);
		CraftReceipe oLetter = oDesk.GetCraftReceip()[0];
		int iLetters = InInventory(ObjectOnMapType.LETTER);
		int iStones = InInventory(ObjectOnMapType.STONE);
		oDesk.ShowCraftPanel();
		m_oChain.Click(oPanel.m_oReceipeList.m_oItemList[0].GetComponent<CraftReceipeGUI>(), "OnClick", "letter");
		m_oChain.Click(oPanel, "OnAddNumberCraft", "+1");
		m_oChain.Click(oPanel, "OnAddNumberCraft", "+1");
		m_oChain.Click(oPanel, "OnCraft", "craft");
		Assert.Equal(3, oDesk.m_oReceipeQueueToCraft.Single().m_iNbCopy);
		for (int i = 0; i < 3; ++i) Inventory.m_sInventory.Drop(oLetter.m_fCraftNeed, new IntVector2(oDesk.m_oGridPosition.x + 2, oDesk.m_oGridPosition.y));
		Fast();
		Assert.True(m_oChain.RunUntil(() => oDesk.m_oReceipeQueueToCraft.Count == 0 || m_oChain.m_iFrame > 9000));
		Report();
		Assert.Equal(iLetters + 3 * oLetter.m_fCraftProduce.GetNbOnjectOnMap(ObjectOnMapType.LETTER), InInventory(ObjectOnMapType.LETTER));
		Assert.Equal(iStones, InInventory(ObjectOnMapType.STONE));
		Assert.Empty(ToDoCraftPressDesk.m_sToDoCraftPressDesk.m_oTodoTaskList);
		Assert.Empty(EngineHost.Errors);
	}

	// The stones a gold costs at oBench (its first recipe, the item table's).
	static int GoldNeed(ObjectOnMapBench oBench)
	{
		int iNeed = oBench.GetCraftReceip()[0].m_fCraftNeed.GetNbOnjectOnMap(ObjectOnMapType.STONE);
		Assert.InRange(iNeed, 1, 2);
		return iNeed;
	}

	// J25: the research panel starts the smoker's research, which the points held cannot pay:
	// the box asks for research points. A laboratory worker crafts basic points without end at
	// the research bench from the stones dropped for them (the item table's recipe); once they
	// reach the research's cost they are spent, the research is done, the smoker unlocked, and
	// the player alerted.
	[Fact]
	public void J25_ResearchIsPaidWithPointsCraftedAtTheResearchBench()
	{
		Worker(TaskManager.TaskGroupType.LABORATORY);
		ObjectOnMapResearchBenchBasic oBench = Bench<ObjectOnMapResearchBenchBasic>(ObjectOnMapType.RESEARCH_BENCH_BASIC);
		ResearchManager oResearch = ResearchManager.m_sResearchManager;
		Assert.True(oResearch.IsLock(ObjectOnMapType.SMOKER));

		GameObject oPanelObject = StartChain.Find<GlobalIngame>().transform.Find("ResearchPanel").gameObject;
		oPanelObject.SetActive(true);
		ResearchPanel oPanel = ResearchPanel.m_sResearchPanel;
		ResearchItem oItem = oPanel.GetComponentsInChildren<ResearchItem>().Single(o => o.m_eResearchType == ResearchType.FOOD_GO_BAD_SMOCKER);
		m_oChain.Click(oItem, "OnClick", "smoker research");
		m_oChain.Click(oPanel, "StartResearch", "start");
		Assert.True(oResearch.IsResearchWaitingForResources(ResearchType.FOOD_GO_BAD_SMOCKER));
		Assert.True(oPanel.m_oMessageBox.IsShown());
		Assert.False(ResearchManager.IsResearchDone(ResearchType.FOOD_GO_BAD_SMOCKER));

		oBench.ShowCraftPanel();
		CraftPanel oCraftPanel = CraftPanel.m_sCraftPanel;
		m_oChain.Click(oCraftPanel.m_oReceipeList.m_oItemList[0].GetComponent<CraftReceipeGUI>(), "OnClick", "basic points");
		m_oChain.Click(oCraftPanel, "OnInfiniteCraft", "endless");
		m_oChain.Click(oCraftPanel, "OnCraft", "craft");
		int iStones = ResearchDataBase.Instance.Rows[ResearchType.FOOD_GO_BAD_SMOCKER]._BasicPoint * oBench.GetCraftReceip()[0].m_fCraftNeed.GetNbOnjectOnMap(ObjectOnMapType.STONE);
		Inventory.m_sInventory.Drop(iStones, ObjectOnMapType.STONE, new IntVector2(oBench.m_oGridPosition.x + 2, oBench.m_oGridPosition.y), 0f);
		Time.timeScale = 10f;

		Assert.True(m_oChain.RunUntil(() => ResearchManager.IsResearchDone(ResearchType.FOOD_GO_BAD_SMOCKER) || m_oChain.m_iFrame > 5000));
		Report();
		Assert.True(ResearchManager.IsResearchDone(ResearchType.FOOD_GO_BAD_SMOCKER));
		Assert.Equal(0, oResearch.m_iResearchPointsBasic);
		Assert.Equal(0, InInventory(ObjectOnMapType.RESEARCH_POINT_BASIC));
		Assert.False(oResearch.IsLock(ObjectOnMapType.SMOKER));
		Assert.False(oResearch.IsResearchWaitingForResources(ResearchType.FOOD_GO_BAD_SMOCKER));
		Assert.Contains(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.eAlertMessageType == AlertMessageType.RESEARCH_DONE);
		Assert.Empty(EngineHost.Errors);
	}

	// J26: a line of wires joins a wood generator, a small battery and an advanced bench (a
	// consumer that works only when powered). The empty generator powers nothing; a refill
	// worker brings it wood, it produces, the bench is powered and the battery charges. A manual
	// switch set on the line cuts the bench off; its sub-menu in the object panel switches it on
	// and off again.
	[Fact]
	public void J26_GeneratorFedWithWoodPowersTheBenchThroughWiresAndTheSwitch()
	{
		Worker(TaskManager.TaskGroupType.REFILL);
		var (oCell, oWires, oGenerator, oBattery, oBench) = EnergyLine(6, 1, 5);
		ObjectOnMapFuncEnergy oBenchEnergy = oBench.GetComponent<ObjectOnMapFuncEnergy>();
		Assert.Same(oBenchEnergy.GetGrid(), oGenerator.GetComponent<ObjectOnMapFuncEnergy>().GetGrid());
		Assert.Same(oBenchEnergy.GetGrid(), oBattery.GetGrid());

		m_oChain.RunFrames(40);
		Assert.False(oBench.m_bIsFunctionActive);
		Assert.Equal(0f, oBattery.m_fEnergyFilled);

		Inventory.m_sInventory.Drop(12, ObjectOnMapType.WOOD_NORMAL, new IntVector2(oCell.x + 2, oCell.y - 3), 0f);
		Assert.True(m_oChain.RunUntil(() => oBench.m_bIsFunctionActive || m_oChain.m_iFrame > 4000));
		Report();
		Assert.True(oBench.m_bIsFunctionActive);
		Assert.True(oGenerator.GetComponent<ObjectOnMapFuncRefill>().m_iQuantityContain > 0);
		Assert.Equal(1000f, oWires[3].GetComponent<ObjectOnMapFuncEnergyWire>().m_fElectricityProduce);
		Assert.Equal(-200f, oWires[3].GetComponent<ObjectOnMapFuncEnergyWire>().m_fElectricityConsume);
		m_oChain.RunFrames(40);
		Assert.True(oBattery.m_fEnergyFilled > 0f);

		// A new switch is off: it takes its wire out of the grid and the bench loses power.
		ObjectOnMapBuild oSwitch = Build<ObjectOnMapBuild>(ObjectOnMapType.ELECTRICITY_SWITCH_MANUAL, new IntVector2(oCell.x + 3, oCell.y));
		m_oChain.RunFrames(40);
		Assert.False(oBench.m_bIsFunctionActive);
		Assert.NotSame(oBenchEnergy.GetGrid(), oBattery.GetGrid());

		ObjectOnMapPanel.m_sObjectOnMapPanel.Show();
		ObjectOnMapPanel.m_sObjectOnMapPanel.SetObjectOnMap(oSwitch);
		ObjectOnMapPanelSubMenuEnergySwitch oSubMenu = ObjectOnMapPanel.m_sObjectOnMapPanel.m_oEnergySwitch.m_oSubMenu as ObjectOnMapPanelSubMenuEnergySwitch;
		Assert.True(oSubMenu.gameObject.activeSelf);
		Assert.True(oSubMenu.m_oOff.activeSelf);
		m_oChain.Click(oSubMenu, "OnSwitchOn", "switch on");
		Assert.True(oBench.m_bIsFunctionActive);
		Assert.Same(oBenchEnergy.GetGrid(), oBattery.GetGrid());
		m_oChain.Click(oSubMenu, "OnSwitchOff", "switch off");
		Assert.False(oBench.m_bIsFunctionActive);
		m_oChain.RunFrames(40);
		Assert.False(oBench.m_bIsFunctionActive);
		Assert.Empty(EngineHost.Errors);
	}

	// J27: the storage panel of a generic stockpile (what selecting it opens) lists every type it
	// may hold; "None" then a click on the stone row leaves it taking stones only. A storing
	// worker carries the stones dropped on the map into it, not the team's food; they still
	// count in the inventory, and spending them empties the stockpile, the open panel's row
	// following each spend (a part of a stack, then the rest).
	[Fact]
	public void J27_StoragePanelNarrowsTheStockpileToStonesThatAWorkerHaulsIn()
	{
		Worker(TaskManager.TaskGroupType.STORE_RESSOURCES);
		IntVector2 oCell = FreeCellNearStart(2, 2, 4);
		ObjectOnMapFuncStorage oStorage = Build<ObjectOnMapBuild>(ObjectOnMapType.STORAGE_GENERIC, oCell).GetComponent<ObjectOnMapFuncStorage>();

		StoragePanel oPanel = StoragePanel.m_sStoragePanel;
		oPanel.Show();
		oPanel.SetStorage(oStorage);
		Assert.Equal(oStorage.m_oObjectOnMapTypeAcceptedInStorage.Count, oPanel.m_oItemList.m_oItemList.Count);
		m_oChain.Click(oPanel, "None", "none");
		Assert.DoesNotContain(true, oStorage.m_oObjectOnMapTypeAcceptedInStorage.Values);
		StorageUIItem oStoneRow = oPanel.m_oItemList.m_oItemList.Select(o => o.GetComponent<StorageUIItem>()).Single(o => o.m_oObjectOnMapType == ObjectOnMapType.STONE);
		m_oChain.Click(oStoneRow, "OnClick", "stone");
		Assert.True(oStorage.m_oObjectOnMapTypeAcceptedInStorage[ObjectOnMapType.STONE]);
		Assert.Equal(1, oStorage.m_oObjectOnMapTypeAcceptedInStorage.Values.Count(b => b));

		Inventory.m_sInventory.Drop(30, ObjectOnMapType.STONE, new IntVector2(oCell.x - 3, oCell.y + 3), 0f);
		Assert.True(m_oChain.RunUntil(() => oStorage.GetQuantityObjectStore(ObjectOnMapType.STONE) == 30 || m_oChain.m_iFrame > 4000));
		Report();
		Assert.Equal(30, oStorage.GetQuantityObjectStore(ObjectOnMapType.STONE));
		Assert.Equal("30", oStoneRow.m_oQuantity.text);
		Assert.All(Inventory.m_sInventory.GetListOfObjectOnMapTye(ObjectOnMapType.STONE), o => Assert.True(((ObjectOnMapMoving)o).IsInStorage()));
		Assert.Equal(30, InInventory(ObjectOnMapType.STONE));

		Assert.True(Inventory.m_sInventory.CanAfford(new CraftList(ObjectOnMapType.STONE, 30)));
		Assert.False(Inventory.m_sInventory.CanAfford(new CraftList(ObjectOnMapType.STONE, 31)));
		Inventory.m_sInventory.Spend(ObjectOnMapType.STONE, 5);
		Assert.Equal("25", oStoneRow.m_oQuantity.text);
		Inventory.m_sInventory.Spend(ObjectOnMapType.STONE, 25);
		m_oChain.RunFrames(5);
		Assert.Equal("0", oStoneRow.m_oQuantity.text);
		Assert.Equal(0, InInventory(ObjectOnMapType.STONE));
		Assert.Equal(0, oStorage.GetQuantityObjectStore(ObjectOnMapType.STONE));
		Assert.Empty(EngineHost.Errors);
	}

	// J27: the food stockpile and the fridge take the item table's food (their categories): a
	// storing worker carries the team's food into the stockpile; the fridge takes the food that
	// rots, not the food that keeps.
	[Fact]
	public void J27_TheFoodStockpileAndTheFridgeTakeFood()
	{
		Worker(TaskManager.TaskGroupType.STORE_RESSOURCES);
		ObjectOnMapFuncStorage oFridge = Bench<ObjectOnMapBuild>(ObjectOnMapType.FRIDGE).GetComponent<ObjectOnMapFuncStorage>();
		Assert.True(oFridge.m_oObjectOnMapTypeAcceptedInStorage[ObjectOnMapType.FOOD_FLESH]);
		Assert.False(oFridge.m_oObjectOnMapTypeAcceptedInStorage.ContainsKey(ObjectOnMapType.FLESH_FOOD_SMOKED));
		ObjectOnMapFuncStorage oStockpile = Build<ObjectOnMapBuild>(ObjectOnMapType.STORAGE_FOOD, FreeCellNearStart(2, 2, 4)).GetComponent<ObjectOnMapFuncStorage>();
		Assert.DoesNotContain(ObjectOnMapType.STONE, oStockpile.m_oObjectOnMapTypeAcceptedInStorage.Keys);
		ObjectOnMapType eTeamFood = TeamFood();
		Assert.True(m_oChain.RunUntil(() => oStockpile.GetQuantityObjectStore(eTeamFood) > 0 || m_oChain.m_iFrame > 4000));
		Assert.True(oStockpile.GetQuantityObjectStore(eTeamFood) > 0);
		Assert.Empty(EngineHost.Errors);
	}

	// Crafting's orders: an order to keep 2 golds crafts until the stock holds 2, stays in the
	// queue, and crafts again once a gold is spent; cancelling it from its queue row while a
	// craft is under way gives back the stones that craft took.
	[Fact]
	public void CraftingAStockToKeepResumesWhenSpentAndCancellingRefundsTheCraft()
	{
		Worker(TaskManager.TaskGroupType.FACTORY);
		ObjectOnMapBench oBench = Bench<ObjectOnMapBench>(ObjectOnMapType.BENCH_BASIC);
		IntVector2 oCell = oBench.m_oGridPosition;
		int iNeed = GoldNeed(oBench);
		Inventory.m_sInventory.Drop(20, ObjectOnMapType.STONE, new IntVector2(oCell.x + 2, oCell.y), 0f);

		oBench.ShowCraftPanel();
		CraftPanel oPanel = CraftPanel.m_sCraftPanel;
		m_oChain.Click(oPanel.m_oReceipeList.m_oItemList[0].GetComponent<CraftReceipeGUI>(), "OnClick", "gold");
		m_oChain.Click(oPanel, "OnSelectCraftMaintain", "keep");
		m_oChain.Click(oPanel, "OnAddNumberCraftMaintain", "+1");
		m_oChain.Click(oPanel, "OnCraft", "craft");
		CraftQueue oOrder = oBench.m_oReceipeQueueToCraft.Single();
		Assert.True(oOrder.m_bAtLeast);
		Assert.Equal(2, oOrder.m_iNbCopy);

		Assert.True(m_oChain.RunUntil(() => InInventory(ObjectOnMapType.GOLD) == 2 || m_oChain.m_iFrame > 4000));
		m_oChain.RunFrames(300);
		Report();
		Assert.Equal(2, InInventory(ObjectOnMapType.GOLD));
		Assert.Equal(20 - 2 * iNeed, InInventory(ObjectOnMapType.STONE));
		Assert.Same(oOrder, oBench.m_oReceipeQueueToCraft.Single());

		Inventory.m_sInventory.Spend(ObjectOnMapType.GOLD, 1);
		Assert.True(m_oChain.RunUntil(() => InInventory(ObjectOnMapType.GOLD) == 2 || m_oChain.m_iFrame > 6000));
		Assert.Equal(20 - 3 * iNeed, InInventory(ObjectOnMapType.STONE));

		Inventory.m_sInventory.Spend(ObjectOnMapType.GOLD, 1);
		Assert.True(m_oChain.RunUntil(() => oOrder.m_fCompletion > 0.2f || m_oChain.m_iFrame > 8000));
		Assert.Equal(20 - 4 * iNeed, InInventory(ObjectOnMapType.STONE));
		m_oChain.Click(oPanel.m_oQueueList.m_oItemList.Single().GetComponent<CraftQueueGUI>(), "CancelCraft", "cancel");
		m_oChain.RunFrames(60);
		Assert.Empty(oBench.m_oReceipeQueueToCraft);
		Assert.Empty(ToDoCraftBench.m_sToDoCraftBench.m_oTodoTaskList);
		Assert.Equal(20 - 3 * iNeed, InInventory(ObjectOnMapType.STONE));
		Assert.Equal(1, InInventory(ObjectOnMapType.GOLD));
		Assert.Empty(EngineHost.Errors);
	}

	// Research's rules: a research whose parent is not done cannot be started; points already
	// held pay a research as it starts; a done research cannot be started again; a cancelled
	// research is not paid by the points that come later.
	[Fact]
	public void ResearchFollowsItsTreeAndIsPaidOnlyWhileItWaits()
	{
		ResearchManager oResearch = ResearchManager.m_sResearchManager;
		GameObject oPanelObject = StartChain.Find<GlobalIngame>().transform.Find("ResearchPanel").gameObject;
		oPanelObject.SetActive(true);
		ResearchPanel oPanel = ResearchPanel.m_sResearchPanel;
		ResearchItem[] oItems = oPanel.GetComponentsInChildren<ResearchItem>();
		ResearchItem oAxe = oItems.Single(o => o.m_eResearchType == ResearchType.AXE_UPGRADE);
		ResearchItem oBroom = oItems.Single(o => o.m_eResearchType == ResearchType.BROOM_UPGRADED);

		m_oChain.Click(oBroom, "OnClick", "broom");
		Assert.True(oResearch.IsResearchLocked(ResearchType.BROOM_UPGRADED));
		Assert.False(oPanel.m_oResearchButton.activeSelf);
		m_oChain.Click(oPanel, "StartResearch", "start");
		Assert.False(oResearch.IsResearchWaitingForResources(ResearchType.BROOM_UPGRADED));

		Inventory.m_sInventory.Drop(15, ObjectOnMapType.RESEARCH_POINT_BASIC, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		Assert.Equal(15, oResearch.m_iResearchPointsBasic);
		m_oChain.Click(oAxe, "OnClick", "axe");
		m_oChain.Click(oPanel, "StartResearch", "start");
		Assert.True(ResearchManager.IsResearchDone(ResearchType.AXE_UPGRADE));
		Assert.Equal(5, oResearch.m_iResearchPointsBasic);
		Assert.Equal(5, InInventory(ObjectOnMapType.RESEARCH_POINT_BASIC));
		Assert.True(oPanel.m_oReseachDoneText.activeSelf);
		oResearch.SetNewResearch(ResearchType.AXE_UPGRADE);
		Assert.False(oResearch.IsResearchWaitingForResources(ResearchType.AXE_UPGRADE));

		m_oChain.Click(oBroom, "OnClick", "broom");
		Assert.False(oResearch.IsResearchLocked(ResearchType.BROOM_UPGRADED));
		m_oChain.Click(oPanel, "StartResearch", "start");
		Assert.True(oResearch.IsResearchWaitingForResources(ResearchType.BROOM_UPGRADED));
		Assert.True(oPanel.m_oCancelResearchButton.activeSelf);
		m_oChain.Click(oPanel, "CancelResearch", "cancel");
		Assert.False(oResearch.IsResearchWaitingForResources(ResearchType.BROOM_UPGRADED));
		Inventory.m_sInventory.Drop(30, ObjectOnMapType.RESEARCH_POINT_BASIC, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		Assert.False(ResearchManager.IsResearchDone(ResearchType.BROOM_UPGRADED));
		Assert.Equal(35, oResearch.m_iResearchPointsBasic);
		Assert.Empty(EngineHost.Errors);
	}

	// The grid splits where a wire is taken away: the battery, charged while the generator ran,
	// then carries the bench alone, draining, until it is empty and the bench stops.
	[Fact]
	public void CutFromTheGeneratorTheBatteryRunsTheBenchUntilItIsEmpty()
	{
		var (_, oWires, oGenerator, oBattery, oBench) = EnergyLine(4, 2, 3);
		CraftList oWood = new CraftList(ObjectOnMapType.WOOD_NORMAL, 12);
		oGenerator.GetComponent<ObjectOnMapFuncRefill>().RefillResource(ref oWood, 12);

		m_oChain.RunFrames(300);
		Assert.True(oBench.m_bIsFunctionActive);
		float fCharged = oBattery.m_fEnergyFilled;
		Assert.True(fCharged > 0f);

		oWires[1].Dismantle();
		m_oChain.RunFrames(2);
		Assert.NotSame(oGenerator.GetComponent<ObjectOnMapFuncEnergy>().GetGrid(), oBattery.GetGrid());
		Assert.Same(oBench.GetComponent<ObjectOnMapFuncEnergy>().GetGrid(), oBattery.GetGrid());
		m_oChain.RunFrames(60);
		Assert.True(oBench.m_bIsFunctionActive);
		Assert.True(oBattery.m_fEnergyFilled < fCharged);

		Assert.True(m_oChain.RunUntil(() => !oBench.m_bIsFunctionActive || m_oChain.m_iFrame > 6000));
		Assert.Equal(0f, oBattery.m_fEnergyFilled, 3);
		Assert.Empty(EngineHost.Errors);
	}
}
