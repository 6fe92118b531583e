using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The mansion's economy (issue 19, group C): crafting (J24), research (J25), the energy grid
/// (J26), storage and hauling (J27), each played in a new game of the start program (StartChain)
/// with its objects placed near the team's start cell, as a finished build places them.
/// </summary>
public class EconomyTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "economy-" + Guid.NewGuid().ToString("N"));
	readonly StartChain m_oChain = new StartChain(null);
	readonly ITestOutputHelper m_oOut;

	public EconomyTests(ITestOutputHelper oOut)
	{
		m_oOut = oOut;
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
		m_oChain.m_iFrameLimit = 100000;
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		Assert.True(m_oChain.NewGame());
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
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

	// A finished build of eType placed at oCell, as a build ends (ObjectOnMapBuild.ForceBuildFinished).
	static T PlaceBuilt<T>(ObjectOnMapType eType, IntVector2 oCell) where T : ObjectOnMapBuild
	{
		T oBuild = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)eType).GetComponent<T>();
		oBuild.SetOnMap(GridMap.m_sGridMap.GetCenterCell(oCell));
		oBuild.ForceBuildFinished();
		return oBuild;
	}

	static int InInventory(ObjectOnMapType eType)
	{
		return Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eType);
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
	// the golds land in the inventory, the stones spent. The item table gives no ingredients, so
	// the test gives the gold recipe a need of 2 stones.
	[Fact]
	public void J24_CraftPanelQueuesGoldAndAWorkerCraftsItFromStones()
	{
		Worker(TaskManager.TaskGroupType.FACTORY);
		IntVector2 oCell = FreeCellNearStart(1, 1, 3);
		ObjectOnMapBench oBench = PlaceBuilt<ObjectOnMapBench>(ObjectOnMapType.BENCH_BASIC, oCell);
		oBench.GetCraftReceip()[0].m_fCraftNeed.Add(ObjectOnMapType.STONE, 2);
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
		Assert.Equal(1, InInventory(ObjectOnMapType.STONE));
		Assert.Empty(oPanel.m_oQueueList.m_oItemList);
		Assert.Empty(ToDoCraftBench.m_sToDoCraftBench.m_oTodoTaskList);
		Assert.Empty(EngineHost.Errors);
	}

	// J25: the research panel starts the smoker's research, which the points held cannot pay:
	// the box asks for research points. A laboratory worker crafts basic points without end at
	// the research bench; once they reach the research's cost they are spent, the research is
	// done, the smoker unlocked, and the player alerted.
	[Fact]
	public void J25_ResearchIsPaidWithPointsCraftedAtTheResearchBench()
	{
		Worker(TaskManager.TaskGroupType.LABORATORY);
		ObjectOnMapResearchBenchBasic oBench = PlaceBuilt<ObjectOnMapResearchBenchBasic>(ObjectOnMapType.RESEARCH_BENCH_BASIC, FreeCellNearStart(1, 1, 3));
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
}
