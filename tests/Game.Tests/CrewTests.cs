using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The monsters' jobs (J19-J23) on a new game played through the start program's chain (the
/// boot, the menu's "New game", the start team): hiring, job priorities, the workers' AI, orders
/// and combat, food, sleep and mood.
/// </summary>
public class CrewTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "crew-" + Guid.NewGuid().ToString("N"));
	readonly StartChain m_oChain = new StartChain(null);

	public CrewTests()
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

	/// <summary>
	/// A new story game with its start team on the map, time running.
	/// </summary>
	void StartGame()
	{
		m_oChain.m_iFrameLimit = int.MaxValue;
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		Assert.True(m_oChain.NewGame());
	}

	/// <summary>
	/// A component of the scene's interface, shown or not.
	/// </summary>
	static T InGUI<T>() where T : Component
	{
		return Object.FindObjectOfType<GlobalIngame>().GetComponentInChildren<T>(true);
	}

	// J19: with evilium (the cheat's), the crypt buys a team slot, then posts a job offer, paid in
	// evilium; when the applicants arrive the player picks one up in ChooseCharacterPanel, who
	// joins the team on the road's entrance with three days of its food. The Kickstarter monster
	// stays out of the crypt's types without KSExtra's marker file.
	[Fact]
	public void J19_AJobOfferBringsAnApplicantWhoJoinsTheTeamWithItsFood()
	{
		StartGame();
		InGUI<CheatCode>().DoCheatCode(CheatCode.CheatCodeType.addevilium);
		int iEvilium = RulesManager.m_sInstance.m_iNbEvilium;
		int iSlotCost = CryptManager.m_sInstance.GetNewSlotCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);
		int iOfferCost = CryptManager.m_sInstance.GetJobOfferPrice(0, new System.Collections.Generic.List<CharacterType>(), 0).GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);
		int iTeam = Monster.m_sMonsterActiveList.Count;

		CryptPanel oCryptPanel = InGUI<CryptPanel>();
		oCryptPanel.gameObject.SetActive(true);
		CryptJobOffer oJobOffer = oCryptPanel.GetComponentInChildren<CryptJobOffer>(true);
		CryptTeamSlot oTeamSlot = oCryptPanel.GetComponentInChildren<CryptTeamSlot>(true);
		Assert.True(oJobOffer.gameObject.activeInHierarchy);
		m_oChain.Click(oCryptPanel.transform.Find("Display/Tabs/TabTeamSlot").GetComponent<TabButton>(), "OnClick", "team slots");
		m_oChain.Click(oTeamSlot, "OnBuySlot", "buy a slot");
		Assert.Equal(iTeam + 1, TeamSlotManager.m_sInstance.m_iNbTotalSlot);
		m_oChain.Click(oCryptPanel.m_oFirstTabButton, "OnClick", "job offer");
		m_oChain.Click(oJobOffer, "OnPostJobOffer", "post the job offer");
		Assert.Equal(iEvilium - iSlotCost - iOfferCost, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.Equal(CryptManager.JobOfferState.POSTED_WAITING, CryptManager.m_sInstance.m_bJoOfferState);
		Assert.True(oJobOffer.m_oWaitingJobOffer.activeSelf);

		// The applicants come after a day (480 s of play): the wait is cut to its last seconds.
		Assert.Equal(DayNight.DayToInGameSecond(1f), CryptManager.m_sInstance.m_oJobOffer.m_fTimeLeftSecond, 1);
		CryptManager.m_sInstance.m_oJobOffer.m_fTimeLeftSecond = 1f;
		Assert.True(m_oChain.RunFrames(65));
		Assert.Equal(CryptManager.JobOfferState.APPLICANT_ARRIVED, CryptManager.m_sInstance.m_bJoOfferState);
		CryptPickupJobOffer oPickup = oJobOffer.m_oPickupJobOffer.GetComponent<CryptPickupJobOffer>();
		Assert.True(oPickup.isActiveAndEnabled);
		Assert.True(oPickup.m_oButtonPickCandidate.activeSelf);

		m_oChain.Click(oPickup, "OnPickup", "see the applicants");
		ChooseCharacterPanel oChoose = oPickup.m_oChooseCharacterPanel;
		Assert.True(oChoose.IsShown());
		Assert.Equal(CryptBase.Instance.GRYPT_CONFIG._NbApplicant_Job_Offer[0], oChoose.m_oMonsterListChoices.NbMonsterInList());
		Monster oApplicant = (Monster)oChoose.m_oMonsterListChoices.GetCharacterList()[0];
		ObjectOnMapType eFood = FoodManager.m_sInstance.GetNotPerichable(oApplicant.m_oCharacterCarac.m_oFoodEatPrefer[0]);
		int iFood = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFood);
		m_oChain.Click(oChoose, "OnTakeTeamSelection", "hire");
		m_oChain.Click(oChoose, "OnConfirm", "confirm");
		Assert.True(m_oChain.RunFrames(2));

		Assert.False(oChoose.IsShown());
		Assert.Equal(iTeam + 1, Monster.m_sMonsterActiveList.Count);
		Assert.Contains(oApplicant, Monster.m_sMonsterActiveList);
		Assert.Equal(Character.CharacterSituation.ON_MAP, oApplicant.GetSituation());
		Assert.True(Vector3.Distance(GridMap.m_sGridMap.m_oRoadEnterPosition[0], oApplicant.transform.position) < Scenes.F_CELL_SIZE);
		Assert.Equal(iFood + 3 * oApplicant.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue(), Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFood));
		Assert.Equal(CryptManager.JobOfferState.NOT_POSTED, CryptManager.m_sInstance.m_bJoOfferState);

		Assert.False(File.Exists(MapSaveLoad.GetWritablePath() + KSExtra.m_sInstance.m_sFileDetected));
		Assert.DoesNotContain(CharacterType.NOSFERATUS, CryptManager.m_sInstance.GetAllMonsterType());
		Assert.Contains(CharacterType.MUMMY, CryptManager.m_sInstance.GetAllMonsterType());
		Assert.Empty(EngineHost.Errors);
	}

	// J20: the task panel lists a row a monster and a column a task group; dropping the digging
	// title on the wood cutting one (TaskTypeTitle.ChangeTaskGroupPriority, as TaskTypeDragnDrop's
	// drop does) moves digging above wood cutting in TaskManager and in each monster's job
	// priorities. A row's start/stop button stops that monster's tasks, needs included, and
	// restarts them; the panel's buttons stop and restart everyone.
	[Fact]
	public void J20_TheTaskPanelReordersTheJobsAndStopsAndRestartsTheWorkers()
	{
		StartGame();
		TaskPanel oTaskPanel = InGUI<TaskPanel>();
		oTaskPanel.gameObject.SetActive(true);
		TaskItem[] oRows = oTaskPanel.m_oCharacterTask.GetComponentsInChildren<TaskItem>();
		Assert.Equal(Monster.m_sMonsterActiveList.Count, oRows.Length);
		TaskTypeTitle[] oTitles = oTaskPanel.GetComponentsInChildren<TaskTypeTitle>();
		Assert.Equal(TaskManager.m_icNbTaskGroup, oTitles.Length);

		TaskManager oTaskManager = TaskManager.m_sTaskManager;
		Monster oWorker = Monster.m_sMonsterActiveList.First();
		Task oDig = oWorker.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchDigStone));
		Task oChop = oWorker.m_oCharaterAI.m_oTaskPool.GetTask(typeof(TaskWatchChopWood));
		int iChopIndex = oTaskManager.GetTaskGroupPriority(TaskManager.TaskGroupType.CUTTING_WOOD);
		Assert.True(oTaskManager.GetTaskGroupPriority(TaskManager.TaskGroupType.DIGGING) < iChopIndex);
		Assert.True(oChop.GetTaskPriority() > oDig.GetTaskPriority());

		TaskTypeTitle oDigTitle = oTitles.Single(o => o.m_oTaskGroupIndex == TaskManager.TaskGroupType.DIGGING);
		oDigTitle.ChangeTaskGroupPriority(iChopIndex);
		Assert.Equal(iChopIndex, oTaskManager.GetTaskGroupPriority(TaskManager.TaskGroupType.DIGGING));
		Assert.Equal(iChopIndex - 1, oTaskManager.GetTaskGroupPriority(TaskManager.TaskGroupType.CUTTING_WOOD));
		foreach (Monster oMonster in Monster.m_sMonsterActiveList)
		{
			TaskPool oPool = oMonster.m_oCharaterAI.m_oTaskPool;
			Assert.True(oPool.GetTask(typeof(TaskWatchDigStone)).GetTaskPriority() > oPool.GetTask(typeof(TaskWatchChopWood)).GetTaskPriority());
		}
		oTitles = oTaskPanel.GetComponentsInChildren<TaskTypeTitle>();
		Assert.Equal(TaskManager.m_icNbTaskGroup, oTitles.Length);
		Assert.Equal(iChopIndex, oTitles.Single(o => o.m_oTaskGroupIndex == TaskManager.TaskGroupType.DIGGING).m_iIndexTaskGroupInPriority);

		TaskItem oRow = oTaskPanel.m_oCharacterTask.GetComponentsInChildren<TaskItem>().First(o => o.m_oRowTitle.text == oWorker.GetFirstName());
		TaskItemStartStop oStartStop = oRow.GetComponentInChildren<TaskItemStartStop>();
		TaskWatch oFeed = oWorker.m_oCharaterAI.m_oTaskPool.GetTasksList<TaskWatchSelfFeed>().First();
		Assert.True(oFeed.m_bIsUserEnable);
		m_oChain.Click(oStartStop, "OnStarStopClick", "stop");
		Assert.True(oWorker.m_oCharacterVital.m_bAllTaskStopped);
		Assert.False(oFeed.m_bIsUserEnable);
		Assert.True(oStartStop.m_oStartButton.activeSelf);
		m_oChain.Click(oStartStop, "OnStarStopClick", "start");
		Assert.False(oWorker.m_oCharacterVital.m_bAllTaskStopped);
		Assert.True(oFeed.m_bIsUserEnable);
		Assert.True(oStartStop.m_oStopButton.activeSelf);

		m_oChain.Click(oTaskPanel, "StopAllTask", "stop all");
		Assert.All(Monster.m_sMonsterActiveList, o => Assert.True(o.m_oCharacterVital.m_bAllTaskStopped));
		m_oChain.Click(oTaskPanel, "RestartAllTask", "restart all");
		Assert.All(Monster.m_sMonsterActiveList, o => Assert.False(o.m_oCharacterVital.m_bAllTaskStopped));
		Assert.True(m_oChain.RunFrames(10));
		Assert.Empty(EngineHost.Errors);
	}

	// J23: the new game's food is the team's ration (FoodManager) for the start days plus three
	// days for each monster hired. At the fast speed, a monster left hungry (a day in its stomach)
	// takes the team's food: it walks to a pile, grabs its share and eats it standing (no table),
	// ration by ration; its mood carries the hunger (-20) until it has eaten, and the meal without
	// a table (-2) after. A sleepy monster (no bed) sleeps on the ground and gets its sleep back.
	// With the scene's mood levels, a monster at the happy level works with the happy bonus and
	// one under the angry level is angry.
	[Fact]
	public void J23_AHungryMonsterEatsTheTeamsFoodAndASleepyOneSleeps()
	{
		StartGame();
		Monster oEater = Monster.m_sMonsterActiveList.First();
		Monster oSleeper = Monster.m_sMonsterActiveList.Last();
		FoodManager oFoodManager = FoodManager.m_sInstance;
		ObjectOnMapType eFood = oFoodManager.GetNotPerichable(oEater.m_oCharacterCarac.m_oFoodEatPrefer[0]);
		int iStartFood = oFoodManager.GetTeamFoodRation(oFoodManager.m_iFoodDayStart, false).GetNbOnjectOnMap(eFood)
			+ Monster.m_sMonsterActiveList.Sum(o => oFoodManager.GetCharacter(o, 3, false).GetNbOnjectOnMap(eFood));
		Assert.Equal(iStartFood, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFood));

		m_oChain.Click(InGUI<SpeedMenu>(), "AccelerateFast", "fast");
		Assert.True(m_oChain.RunFrames(60));
		float fMood = oEater.m_oCharacterVital.m_fCurrentMood;
		oEater.m_oCharacterVital.m_fTotalFoodDayLeft = 1f;
		oSleeper.m_oCharacterVital.m_fNeedDaySleep = 20f;
		int iToEat = oEater.GetQuantityToEat();
		Assert.True(iToEat > 0);

		Assert.True(m_oChain.RunUntil(() => oEater.m_oObjectGrabbedList.Count > 0));
		Assert.IsType<TaskWatchFeedStorage>(oEater.m_oCharaterAI.m_oTaskPool.m_oCurrentTask);
		Assert.Equal(eFood, ((ObjectOnMapFood)oEater.m_oObjectGrabbedList[0]).m_eObjectType);
		float fLowestMood = fMood;
		Assert.True(m_oChain.RunUntil(() =>
		{
			fLowestMood = Mathf.Min(fLowestMood, oEater.m_oCharacterVital.m_fCurrentMood);
			return !(oEater.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskWatchFeedStorage) || m_oChain.m_iFrame > 2000;
		}));
		Assert.True(m_oChain.m_iFrame < 2000);
		Assert.Equal(iStartFood - iToEat, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFood));
		Assert.Empty(oEater.m_oObjectGrabbedList);
		Assert.False(oEater.NeedToEat());
		float fEaten = (float)iToEat / oEater.m_oCharacterCarac.m_iFoodRationEatPerDay.GetIntValue();
		Assert.InRange(oEater.m_oCharacterVital.m_fTotalFoodDayLeft, 1f + fEaten - 0.1f, 1f + fEaten);
		Assert.Equal(fMood - 20f - 2f, fLowestMood, 2);
		Assert.Equal(fMood - 2f, oEater.m_oCharacterVital.m_fCurrentMood, 2);

		Assert.IsType<TaskWatchSleep>(oSleeper.m_oCharaterAI.m_oTaskPool.m_oCurrentTask);
		Assert.True(oSleeper.m_oCharacterVital.m_bSleeping);
		Assert.True(oSleeper.m_oCharacterVital.m_fNeedDaySleep > 20f + 2f);

		MoodManager oMoodManager = MoodManager.m_sInstance;
		oMoodManager.m_fAngryLevel = fMood - 10f;
		oMoodManager.m_fHappyLevelBonus = fMood - 5f;
		Assert.True(m_oChain.RunFrames(2));
		Assert.False(oEater.IsAngry());
		Assert.True(oEater.IsHappy());
		Assert.Equal(oMoodManager.m_fHappyBonus, oEater.m_oCharacterVital.m_fTaskMoodBonus);
		oEater.m_oCharacterVital.m_fTotalFoodDayLeft = 1f;
		Assert.True(m_oChain.RunUntil(() => oEater.m_oCharacterVital.m_fCurrentMood < fMood - 10f));
		Assert.True(oEater.IsAngry());
		Assert.False(oEater.IsHappy());
		Assert.Equal(0f, oEater.m_oCharacterVital.m_fTaskMoodBonus);
		Assert.Empty(EngineHost.Errors);
	}
}
