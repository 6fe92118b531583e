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
public class CrewTests : ChainTests
{
	public CrewTests() : base("crew", int.MaxValue)
	{
	}

	/// <summary>
	/// The entry of the menu a right click opened (ActionsMenu) that reads sText, clicked.
	/// </summary>
	void ChooseInMenu(string sText)
	{
		ActionMenuItem oItem = ActionsMenu.m_sActionMenu.m_oActionMenuItemList.First(o => o.isActiveAndEnabled && o.m_oActionText == sText);
		m_oChain.Click(oItem, "OnClick", sText);
	}

	// J19: with evilium (the cheat's), the crypt buys a team slot, then posts a job offer, paid in
	// evilium, whose hours left it shows; when the applicants arrive (the job offer tab is marked)
	// the player picks one up in ChooseCharacterPanel, who joins the team on the road's entrance
	// with three days of its food. The Kickstarter monster stays out of the crypt's types without
	// KSExtra's marker file.
	[Fact]
	public void J19_AJobOfferBringsAnApplicantWhoJoinsTheTeamWithItsFood()
	{
		NewGame();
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
		Assert.Equal(ScriptLocalization.GUI_CRYPT_JOB_AD_WAITING_CANDIDATE_DURATION_LEFT + "\n24.00 " + ScriptLocalization.HOURS, oJobOffer.GetComponentInChildren<CryptApplicantCountDown>().m_oTextCountDown.text);
		GameObject oMark = oCryptPanel.m_oFirstTabButton.GetComponent<CryptHigLightOnCandidate>().m_oHighlight;
		Assert.False(oMark.activeSelf);

		// The applicants come after a day (480 s of play): the wait is cut to its last seconds.
		Assert.Equal(DayNight.DayToInGameSecond(1f), CryptManager.m_sInstance.m_oJobOffer.m_fTimeLeftSecond, 1);
		CryptManager.m_sInstance.m_oJobOffer.m_fTimeLeftSecond = 1f;
		Assert.True(m_oChain.RunFrames(65));
		Assert.Equal(CryptManager.JobOfferState.APPLICANT_ARRIVED, CryptManager.m_sInstance.m_bJoOfferState);
		CryptPickupJobOffer oPickup = oJobOffer.m_oPickupJobOffer.GetComponent<CryptPickupJobOffer>();
		Assert.True(oPickup.isActiveAndEnabled);
		Assert.True(oPickup.m_oButtonPickCandidate.activeSelf);
		Assert.True(oMark.activeSelf);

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

	// J19: the crypt's level tab lists the monster types, the default ones unlocked; with the
	// cheat's evilium, buying the next level (its title shows it) costs its price and offers to
	// unlock a type: the werewolf, selected and unlocked, is then offered by the job offer tab.
	[Fact]
	public void J19_ABoughtCryptLevelUnlocksTheSelectedMonsterType()
	{
		NewGame();
		InGUI<CheatCode>().DoCheatCode(CheatCode.CheatCodeType.addevilium);
		int iEvilium = RulesManager.m_sInstance.m_iNbEvilium;
		int iLevelCost = CryptManager.m_sInstance.GetNextCrypLevelCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM);

		CryptPanel oCryptPanel = InGUI<CryptPanel>();
		oCryptPanel.gameObject.SetActive(true);
		m_oChain.Click(oCryptPanel.transform.Find("Display/Tabs/TabLevel").GetComponent<TabButton>(), "OnClick", "crypt level");
		CryptLevel oLevel = oCryptPanel.GetComponentInChildren<CryptLevel>();
		Assert.Equal(CryptManager.m_sInstance.GetAllMonsterType().Count, oLevel.m_oListView.m_oItemList.Count);
		MonsterTypeGUIListItem oWerewolf = oLevel.m_oListView.m_oItemList.Select(o => o.GetComponent<MonsterTypeGUIListItem>()).Single(o => o.m_oMonsterType == CharacterType.WEREWOLF);
		Assert.True(oWerewolf.m_oLocked.activeSelf);
		Assert.True(oLevel.m_oButtonBuyNextLevel.activeSelf);

		TMPro.TextMeshProUGUI oLevelTitle = oLevel.GetComponentInChildren<CryptLevelGUI>().m_oLabel;
		Assert.Equal("GUI_CRYPT_LEVEL_TITLE 1", oLevelTitle.text);
		m_oChain.Click(oLevel, "BuyNextLevel", "buy the next level");
		Assert.Equal("GUI_CRYPT_LEVEL_TITLE 2", oLevelTitle.text);
		Assert.Equal(iEvilium - iLevelCost, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.False(oLevel.m_oButtonBuyNextLevel.activeSelf);
		Assert.True(oLevel.m_oButtonUnlockSelectedType.activeSelf);
		m_oChain.Click(oWerewolf, "OnClick", "werewolf");
		Assert.True(oWerewolf.m_oSelected.activeSelf);
		m_oChain.Click(oLevel, "UnlockCurrentSelectedMonsterType", "unlock");

		Assert.False(oWerewolf.m_oLocked.activeSelf);
		Assert.True(CryptManager.m_sInstance.IsUnlock(CharacterType.WEREWOLF));
		Assert.True(oLevel.m_oButtonBuyNextLevel.activeSelf);
		Assert.False(oLevel.m_oButtonUnlockSelectedType.activeSelf);
		m_oChain.Click(oCryptPanel.m_oFirstTabButton, "OnClick", "job offer");
		CryptJobOffer oJobOffer = oCryptPanel.GetComponentInChildren<CryptJobOffer>();
		Assert.Contains(oJobOffer.m_oListView.m_oItemList, o => o.GetComponent<MonsterTypeGUIListItem>().m_oMonsterType == CharacterType.WEREWOLF);
		Assert.Empty(EngineHost.Errors);
	}

	// J20: the task panel lists a row a monster and a column a task group; the digging title,
	// dragged (tapped) and dropped on the left half of the wood cutting one (pressed, released,
	// as the input zones call them), moves digging above wood cutting in TaskManager and in each
	// monster's job priorities. A row's start/stop button stops that monster's tasks, needs included, and
	// restarts them; the panel's buttons stop and restart everyone.
	[Fact]
	public void J20_TheTaskPanelReordersTheJobsAndStopsAndRestartsTheWorkers()
	{
		NewGame();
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

		DragnDrop oDigDrag = oTitles.Single(o => o.m_oTaskGroupIndex == TaskManager.TaskGroupType.DIGGING).m_oTaskTypeDragnDrop;
		Object2DInputEvent oDropLeft = oTitles.Single(o => o.m_oTaskGroupIndex == TaskManager.TaskGroupType.CUTTING_WOOD).m_oTaskTypeDragnDrop.m_oDropInput[0];
		oDigDrag.m_oDragInput.CallbackTap(oDigDrag.m_oDragInput);
		oDropLeft.CallbackPressed(oDropLeft);
		oDropLeft.CallbackRelease(oDropLeft);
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
	// With the scene's mood levels, the fed monster, at or above the happy level, works with the
	// happy bonus. The team's food keeps; gone, the eater hungry again falls under the happy level
	// (above the angry one) and works without the bonus.
	[Fact]
	public void J23_AHungryMonsterEatsTheTeamsFoodAndASleepyOneSleeps()
	{
		NewGame();
		Monster oEater = Monster.m_sMonsterActiveList.First();
		Monster oSleeper = Monster.m_sMonsterActiveList.Last();
		FoodManager oFoodManager = FoodManager.m_sInstance;
		ObjectOnMapType eFood = oFoodManager.GetNotPerichable(oEater.m_oCharacterCarac.m_oFoodEatPrefer[0]);
		int iStartFood = oFoodManager.GetTeamFoodRation(oFoodManager.m_iFoodDayStart, false).GetNbOnjectOnMap(eFood)
			+ Monster.m_sMonsterActiveList.Sum(o => oFoodManager.GetCharacter(o, 3, false).GetNbOnjectOnMap(eFood));
		Assert.Equal(iStartFood, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(eFood));

		Fast();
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
		Assert.True(oEater.m_oCharacterVital.m_fCurrentMood >= oMoodManager.m_fHappyLevelBonus);
		Assert.True(oEater.IsHappy());
		Assert.Equal(oMoodManager.m_fHappyBonus, oEater.m_oCharacterVital.m_fTaskMoodBonus);

		// The team's food keeps (FoodManager: smoked food and bones do not rot): two days on,
		// what is left has not begun to go bad.
		float fTime = DayNight.m_sDayNight.m_fTimeSinceGameStart;
		Time.timeScale = 40f;
		Assert.True(m_oChain.RunUntil(() => DayNight.m_sDayNight.m_fTimeSinceGameStart > fTime + DayNight.DayToInGameSecond(2f)));
		Assert.True(InInventory(eFood) > 0);
		Assert.All(ObjectOnMap.m_oObjectOnMapListByType[eFood], o => Assert.Equal(0f, ((ObjectOnMapFood)o).m_fPerichingProgress));

		// The food gone, the eater hungry again falls under the happy level (above the angry one)
		// and works without the bonus.
		foreach (ObjectOnMapType eType in ObjectOnMap.m_oObjectOnMapListByType.Where(o => o.Value.Any(f => f is ObjectOnMapFood)).Select(o => o.Key).ToList())
		{
			Inventory.m_sInventory.Spend(eType, InInventory(eType));
		}
		oEater.m_oCharacterVital.m_fTotalFoodDayLeft = 1f;
		Assert.True(m_oChain.RunUntil(() => oEater.m_oCharacterVital.m_fCurrentMood < oMoodManager.m_fHappyLevelBonus));
		m_oChain.RunFrames(1);
		Assert.False(oEater.IsHappy());
		Assert.False(oEater.IsAngry());
		Assert.Equal(0f, oEater.m_oCharacterVital.m_fTaskMoodBonus);
		Assert.Empty(EngineHost.Errors);
	}

	// Whether oMonster's mood eMood is on (its record in the save, CharacterMoodManager.AddData).
	static bool MoodActive(Monster oMonster, MoodEventType eMood)
	{
		Newtonsoft.Json.Linq.JObject oData = new Newtonsoft.Json.Linq.JObject();
		oMonster.m_oCharacterMoodManager.AddData(oData);
		return oData["ArrayMood"].Single(o => (string)o["MoodEventType"] == eMood.ToString()).Value<bool>("m_bActive");
	}

	// J23: a monster in a room samples the prestige and the evilness of the cells it walks.
	// Led into a ring of walls over the wooden floor (the item table's evilness on each cell)
	// with a book case (a decoration: its price's worth times its prestige factor for the room,
	// its evilness around it), then walled in, it takes the bad prestige and bad evilness moods
	// (its averages start from nothing) and leaves them as its averages pass the bad levels.
	[Fact]
	public void J23_AMonsterKeptInADecoratedRoomWithAnEvilFloorLeavesTheBadMoods()
	{
		NewGame();
		IntVector2 o = BuildingTests.FreeArea(5, 5, ObjectOnMapType.WALL_WOOD, ObjectOnMapType.FLOOR_WOOD);
		PathfindingTests.WallRing(o, true);
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		BuildingTests.Drag(BuildingTests.Cell(o, 1, 1), BuildingTests.Cell(o, 3, 3));
		RightClick();
		Build<ObjectOnMapBuild>(ObjectOnMapType.BOOK_CASE, BuildingTests.Cell(o, 3, 1));
		IntVector2 oInside = BuildingTests.Cell(o, 2, 2);
		Assert.Equal(ItemsDataBase.Instance.Rows[ObjectOnMapType.FLOOR_WOOD]._Evilness + ItemsDataBase.Instance.Rows[ObjectOnMapType.BOOK_CASE]._Evilness, GridMap.m_sGridMap.m_oEvilness[oInside.x, oInside.y]);

		Monster oMonster = Monster.m_sMonsterActiveList.First();
		MapBuilderInteraction.m_sMapEditorInteraction.AddSelectMonster(oMonster);
		RightClick(GridMap.m_sGridMap.GetCenterCell(oInside));
		if (ActionsMenu.m_sActionMenu.isActiveAndEnabled) ChooseInMenu(ScriptLocalization.CONTEXTUAL_ACTION_TARGET_POSITION);
		Assert.True(m_oChain.RunUntil(() => oMonster.m_oCharacterMove.m_oGridPos.Equals(oInside) || m_oChain.m_iFrame > 3000));
		Assert.Equal(oInside, oMonster.m_oCharacterMove.m_oGridPos);
		MapBuilderInteraction.m_sMapEditorInteraction.ClearSelection();
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 2), BuildingTests.Cell(o, 0, 2));
		RightClick();
		m_oChain.RunFrames(2);
		Assert.True(oMonster.m_oCharacterMove.m_oCurrentRoom.m_bIsClosed);
		Assert.True(m_oChain.RunUntil(() => MoodActive(oMonster, MoodEventType.MOOD_BAD_PRESTIGE) && MoodActive(oMonster, MoodEventType.MOOD_BAD_EVILNESS) || m_oChain.m_iFrame > 4000));

		Time.timeScale = 40f;
		Assert.True(m_oChain.RunUntil(() => !MoodActive(oMonster, MoodEventType.MOOD_BAD_PRESTIGE) && !MoodActive(oMonster, MoodEventType.MOOD_BAD_EVILNESS) || m_oChain.m_iFrame > 6000));
		Assert.True(m_oChain.m_iFrame <= 6000);
		Assert.True(oMonster.m_oMonsterVital.m_fPrestigePerGridCell >= Monster.F_BAD_PRESTIGE);
		Assert.True(oMonster.m_oMonsterVital.m_fEvilnessPerGridCell >= Monster.F_BAD_EVILNESS);

		// Saved as an older game saved it (half the cells kept, the count full) and loaded back
		// (GameOver's "load last save"), the walled-in monster samples on from an empty record.
		Assert.True(m_oChain.Save("J23"));
		Newtonsoft.Json.Linq.JObject oSave = Newtonsoft.Json.Linq.JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile));
		foreach (Newtonsoft.Json.Linq.JToken oVital in oSave["MonsterList"].Select(o => o["MonsterVital"]))
		{
			oVital["m_oCellInfo"] = new Newtonsoft.Json.Linq.JArray(oVital["m_oCellInfo"].Take(240));
			oVital["m_iCellInfoCount"] = 480;
		}
		File.WriteAllText(m_oChain.m_sSavedFile, oSave.ToString());
		m_oChain.Click(StartChain.Find<GameOver>(), "LoadLastSave", "load last save");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		Time.timeScale = 1f;
		Assert.True(m_oChain.RunFrames(700));
		Monster oLoaded = Monster.m_sMonsterList.Single(m => m.sUniqueID == oMonster.sUniqueID);
		Assert.InRange(oLoaded.m_oMonsterVital.m_iCellInfoCount, 1, 479);
		// It dies; a monster of its type spawned next takes its pooled object, enabled again.
		oLoaded.m_oCharacterVital.m_fLife = 0f;
		Assert.True(m_oChain.RunFrames(30));
		CharacterSpawn.m_sCharacterSpawn.SpawnMonster(oLoaded.m_eCharacterType, oLoaded.transform.position, true);
		Assert.True(m_oChain.RunFrames(10));
		Assert.Empty(EngineHost.Errors);
	}

	// J21: a tree marked to cut (as the tree selection does) and wood cutting given to a worker
	// on the task panel (its cell's click, one token): the worker's AI takes the job from the
	// chop queue (ToDoChopWood) over wandering, walks there along an A* path of walkable nodes,
	// chops the tree down and its wood drops into the inventory; the other monsters, without the
	// job, do not take it.
	[Fact]
	public void J21_AWorkerWalksToATreeMarkedToCutAndChopsItIntoWood()
	{
		NewGame();
		Monster oWorker = Monster.m_sMonsterActiveList.First();
		ObjectOnMapTree oTree = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.TREE].Cast<ObjectOnMapTree>()
			.Where(o => o.m_oGridPosition.CityBlockDistance(oWorker.m_oCharacterMove.m_oGridPos) >= 8)
			.OrderBy(o => o.m_oGridPosition.CityBlockDistance(oWorker.m_oCharacterMove.m_oGridPos)).First();
		oTree.AddTreeToBeChop();
		Assert.True(oTree.TreeToBeChop());

		TaskPanel oTaskPanel = InGUI<TaskPanel>();
		oTaskPanel.gameObject.SetActive(true);
		TaskItem oRow = oTaskPanel.m_oCharacterTask.GetComponentsInChildren<TaskItem>().First(o => o.m_oRowTitle.text == oWorker.GetFirstName());
		TaskPriorityItem oCell = oRow.GetComponentsInChildren<TaskPriorityItem>().Single(o => o.GetTaskGroup() == TaskManager.TaskGroupType.CUTTING_WOOD);
		m_oChain.Click(oCell, "OnClick", "wood cutting");
		Assert.Contains(TaskManager.TaskGroupType.CUTTING_WOOD, oWorker.m_oCharacterVital.m_oWatchedTaskEnable);
		m_oChain.Click(oTaskPanel, "Hide", "close");
		Fast();

		TaskPool oPool = oWorker.m_oCharaterAI.m_oTaskPool;
		Assert.True(m_oChain.RunUntil(() => oPool.m_oCurrentTask is TaskWatchChopWood && oWorker.m_oCharacterMove.m_oPath != null || m_oChain.m_iFrame > 3000));
		Pathfinding.Path oPath = oWorker.m_oCharacterMove.m_oPath;
		Assert.True(oPath.path.Count >= 5);
		Assert.All(oPath.path, o => Assert.True(o.Walkable));
		Vector3 vStart = oWorker.transform.position;
		Assert.True(m_oChain.RunUntil(() => !oTree.gameObject.activeSelf || m_oChain.m_iFrame > 3000));
		Assert.True(m_oChain.m_iFrame < 3000);
		Assert.True(Vector3.Distance(oWorker.transform.position, oTree.transform.position) < 2f * Scenes.F_CELL_SIZE);
		Assert.True(Vector3.Distance(vStart, oTree.transform.position) > 6f * Scenes.F_CELL_SIZE);
		int iWood = oTree.GetWoodProduce().Sum(o => o.GetNbOnjectOnMap(ObjectOnMapType.WOOD_NORMAL));
		Assert.True(iWood > 0);
		Assert.Equal(iWood, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.WOOD_NORMAL));
		Assert.Equal(-1, ToDoChopWood.m_sToDoChopWood.GetTaskIDForWood(oTree));
		Assert.True(oWorker.m_oCharacterVital.m_iTask_XP[(int)TaskManager.TaskGroupType.CUTTING_WOOD] > 0f);
		Assert.All(Monster.m_sMonsterActiveList.Where(o => o != oWorker), o => Assert.Equal(0f, o.m_oCharacterVital.m_iTask_XP[(int)TaskManager.TaskGroupType.CUTTING_WOOD]));
		Assert.Empty(EngineHost.Errors);
	}

	// J22: with all the team selected (Ctrl+A's SelectAllMonster), a right click on the ground
	// sends everyone there (TaskOrderGoToAndStay). One monster selected, a right click on a mace
	// on the ground opens the actions menu, whose "equip" has it taken up (TaskOrderEquipe): the
	// mace's power (weaponBase) replaces its default one and slows its holder (a modifier). Its
	// button in the action bar (ActionIconButtonCharacterAction.OnClick), then a right click on a
	// victim, has the monster strike with it (TaskOrderPower): the blow costs stamina and a use
	// of the mace, and kills the victim, which KillManager counts once: another victim of its type
	// keeps its life. Set to attack, its AI then strikes a second victim near it with the mace
	// without an order.
	[Fact]
	public void J22_OrdersMoveTheTeamAndAMonsterArmedWithAMaceKillsAVictim()
	{
		NewGame();
		MapBuilderInteraction oInteraction = MapBuilderInteraction.m_sMapEditorInteraction;
		Monster oFighter = Monster.m_sMonsterActiveList.First();
		Vector3 vTeam = oFighter.transform.position;

		oInteraction.SelectAllMonster();
		Vector3 vGoal = GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.GetGridPositionFromWorldPos(vTeam + new Vector3(0f, -6f * Scenes.F_CELL_SIZE, 0f)));
		RightClick(vGoal);
		if (ActionsMenu.m_sActionMenu.isActiveAndEnabled)
		{
			// Something else lies there too (a tree, a stack): the menu offers the position.
			ChooseInMenu(ScriptLocalization.CONTEXTUAL_ACTION_TARGET_POSITION);
		}
		Assert.All(Monster.m_sMonsterActiveList, o => Assert.IsType<TaskOrderGoToAndStay>(o.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder));
		Assert.True(m_oChain.RunFrames(240));
		Assert.All(Monster.m_sMonsterActiveList, o => Assert.True(Vector3.Distance(vGoal, o.transform.position) < 3f * Scenes.F_CELL_SIZE));

		float fSpeed = oFighter.m_oCharacterCarac.m_fWalkingSpeed.GetFloatValue();
		ObjectOnMapFuncEquipementWeapon oWeapon = Equip(oFighter, ObjectOnMapType.MACE);
		CharacterAI.PowerItem oMacePower = oFighter.m_oCharaterAI.m_oPowerItemList[0];
		Assert.IsType<TaskOrderPowerAttackCloseCombat>(oMacePower.m_oTask);
		Assert.Equal(fSpeed * 0.8f, oFighter.m_oCharacterCarac.m_fWalkingSpeed.GetFloatValue(), 3);

		Victim oVictim = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oFighter.transform.position + new Vector3(3f * Scenes.F_CELL_SIZE, 0f, 0f)).GetComponent<Victim>();
		Victim oOther = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oFighter.transform.position + new Vector3(0f, 3f * Scenes.F_CELL_SIZE, 0f)).GetComponent<Victim>();
		Assert.True(m_oChain.RunFrames(2));
		float fOtherLife = oOther.m_oCharacterVital.m_fLife;
		float fStamina = oFighter.m_oCharacterVital.m_fStamina;
		float fUses = oWeapon.m_fCurrentNbUse;
		UsePowerOn(oMacePower, oVictim.transform.position + new Vector3(0f, 0.5f * Scenes.F_CELL_SIZE, 0f));
		Assert.Same(oMacePower.m_oTask, oFighter.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder);
		Assert.True(m_oChain.RunUntil(() => oVictim.GetSituation() != Character.CharacterSituation.ON_MAP || m_oChain.m_iFrame > 5000));
		Assert.Equal(0f, oVictim.m_oCharacterVital.m_fLife);
		Assert.Equal(1, KillManager.m_sKillManager.m_iNbKillVictim);
		Assert.Equal(Character.CharacterSituation.ON_MAP, oOther.GetSituation());
		Assert.Equal(fOtherLife, oOther.m_oCharacterVital.m_fLife);
		Assert.Equal(fUses - 1f, oWeapon.m_fCurrentNbUse);
		Assert.True(oFighter.m_oCharacterVital.m_fStamina < fStamina);

		// Set to attack (what the stance panel's attack button, MonsterAttackBehaveInfo.SetAttack,
		// does), the monster's AI finds a victim near it by itself and strikes it with the mace.
		(oFighter.m_oCharaterAI as AttackerAI).SetBehave(AttackerAI.Behave.NICE_MONSTER_ATTACKING);
		Victim oSecond = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oFighter.transform.position + new Vector3(3f * Scenes.F_CELL_SIZE, 0f, 0f)).GetComponent<Victim>();
		Assert.True(m_oChain.RunUntil(() => oSecond.GetSituation() != Character.CharacterSituation.ON_MAP || m_oChain.m_iFrame > 8000));
		Assert.Equal(2, KillManager.m_sKillManager.m_iNbKillVictim);
		Assert.Equal(fUses - 2f, oWeapon.m_fCurrentNbUse);
		Assert.Empty(EngineHost.Errors);
	}

	// oMonster, alone selected, takes up a weapon of eWeapon dropped three cells off (left, or
	// up): a right click on it, "equip" in the menu (TaskOrderEquipe), until it is in the
	// weapon slot.
	ObjectOnMapFuncEquipementWeapon Equip(Monster oMonster, ObjectOnMapType eWeapon, bool bUp = false)
	{
		MapBuilderInteraction oInteraction = MapBuilderInteraction.m_sMapEditorInteraction;
		Vector3 vOffset = bUp ? new Vector3(0f, 3f * Scenes.F_CELL_SIZE, 0f) : new Vector3(-3f * Scenes.F_CELL_SIZE, 0f, 0f);
		Inventory.m_sInventory.Drop(new CraftList(eWeapon, 1), GridMap.m_sGridMap.GetGridPositionFromWorldPos(oMonster.transform.position + vOffset));
		ObjectOnMap oWeapon = ObjectOnMap.m_oObjectOnMapListByType[eWeapon].Single();
		oInteraction.ClearSelection();
		oInteraction.AddSelectMonster(oMonster);
		RightClick(oWeapon.transform.position + new Vector3(0f, 0.5f * Scenes.F_CELL_SIZE, 0f));
		ChooseInMenu(ScriptLocalization.CONTEXTUAL_ACTION_TARGET_EQUIPE);
		int iFrom = m_oChain.m_iFrame;
		Assert.True(m_oChain.RunUntil(() => oMonster.m_oCharacterEquipementSlots.GetEquipementInSlotOfType(EquipementSlotType.WEAPON_SLOT) != null || m_oChain.m_iFrame > iFrom + 3000));
		Assert.Same(oWeapon.GetComponent<ObjectOnMapFuncEquipementWeapon>(), oMonster.m_oCharacterEquipementSlots.GetEquipementInSlotOfType(EquipementSlotType.WEAPON_SLOT));
		return oWeapon.GetComponent<ObjectOnMapFuncEquipementWeapon>();
	}

	// The selection's action bar button of oPower clicked, then a right click at vTarget.
	void UsePowerOn(CharacterAI.PowerItem oPower, Vector3 vTarget)
	{
		MapBuilderInteraction oInteraction = MapBuilderInteraction.m_sMapEditorInteraction;
		ActionIconButtonCharacterAction oButton = oInteraction.m_oCharacterActionMenu.GetComponentsInChildren<ActionIconButtonCharacterAction>()
			.Single(o => o.GetActionItemForDescription() == oPower);
		m_oChain.Click(oButton, "OnClick", oPower.m_oTask.GetTaskTitle());
		Assert.Equal(MapBuilderInteraction.BuilderState.ACTION_TARGET, oInteraction.m_oState);
		RightClick(vTarget);
	}

	// J22, ranged weapons: a monster with a gun (weaponBase: PROJECTILE, aimed at a character)
	// shoots a victim three cells off; the bullet flies from its pool (Projectile) and hits the
	// victim's hit box: its life drops. Another with dynamite (PROJECTILE_EXPLOD_COUNT_DOWN, aimed
	// at a square) throws it at a victim six cells off, away from the team (the stick stops at the
	// first character in its way); it lies there through its countdown, then the blast
	// (ProjectileExplodeCountDown) kills the victim, the thrower out of its range untouched.
	[Fact]
	public void J22_AGunShootsAVictimAndThrownDynamiteBlastsAnother()
	{
		NewGame();
		Monster oShooter = Monster.m_sMonsterActiveList.First();
		Monster oBomber = Monster.m_sMonsterActiveList.Skip(1).First();

		Equip(oShooter, ObjectOnMapType.GUN);
		CharacterAI.PowerItem oGun = oShooter.m_oCharaterAI.m_oPowerItemList[0];
		Assert.IsType<TaskOrderPowerAttackThrowProjectile>(oGun.m_oTask);
		Victim oTarget = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oShooter.transform.position + new Vector3(3f * Scenes.F_CELL_SIZE, 0f, 0f)).GetComponent<Victim>();
		Assert.True(m_oChain.RunFrames(2));
		float fLife = oTarget.m_oCharacterVital.m_fLife;
		UsePowerOn(oGun, oTarget.transform.position + new Vector3(0f, 0.5f * Scenes.F_CELL_SIZE, 0f));
		int iFrom = m_oChain.m_iFrame;
		Assert.True(m_oChain.RunUntil(() => oTarget.m_oCharacterVital.m_fLife < fLife || m_oChain.m_iFrame > iFrom + 3000));
		Assert.True(oTarget.m_oCharacterVital.m_fLife < fLife);

		Equip(oBomber, ObjectOnMapType.DYNAMITE, true);
		CharacterAI.PowerItem oDynamite = oBomber.m_oCharaterAI.m_oPowerItemList[0];
		Assert.IsType<TaskOrderPowerAttackThrowProjectile>(oDynamite.m_oTask);
		Victim oBlasted = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oBomber.transform.position + new Vector3(0f, 6f * Scenes.F_CELL_SIZE, 0f)).GetComponent<Victim>();
		Assert.True(m_oChain.RunFrames(2));
		float fBomberLife = oBomber.m_oCharacterVital.m_fLife;
		UsePowerOn(oDynamite, oBlasted.transform.position);
		iFrom = m_oChain.m_iFrame;
		Assert.True(m_oChain.RunUntil(() => ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(ObjectOnMapType.PROJECTILE_DYNAMIT) || m_oChain.m_iFrame > iFrom + 3000));
		Assert.True(oBlasted.m_oCharacterVital.m_fLife > 0f);
		Assert.True(m_oChain.RunUntil(() => oBlasted.m_oCharacterVital.m_fLife <= 0f || m_oChain.m_iFrame > iFrom + 3000));
		Assert.Equal(fBomberLife, oBomber.m_oCharacterVital.m_fLife);
		Assert.Empty(EngineHost.Errors);
	}

	// J22, an innate grenade (AUTO_TARGET, CharacterConfigurator): a pumpkin head's, unlocked (as
	// the fight points' panel does), thrown at a victim three cells off, flies from its pool and
	// bursts where it lands (ProjectileExplodeOncontact): the victim is set on fire.
	[Fact]
	public void J22_APumpkinHeadsGrenadeSetsAVictimOnFire()
	{
		NewGame();
		Monster oPumpkin = CharacterSpawn.m_sCharacterSpawn.SpawnCharacter(CharacterType.PUMPKIN_HEAD, Monster.m_sMonsterActiveList.First().transform.position, true).GetComponent<Monster>();
		CharacterAI.PowerItemLockableUpgradable oGrenade = (CharacterAI.PowerItemLockableUpgradable)oPumpkin.m_oCharaterAI.m_oPowerItemList[1];
		oGrenade.UnLock();
		Victim oBurnt = CharacterSpawn.m_sCharacterSpawn.SpawnVictim(CharacterType.FIRST_VICTIM, oPumpkin.transform.position + new Vector3(0f, -3f * Scenes.F_CELL_SIZE, 0f)).GetComponent<Victim>();
		Assert.True(m_oChain.RunFrames(2));
		MapBuilderInteraction.m_sMapEditorInteraction.AddSelectMonster(oPumpkin);
		// The throw lands at a random offset from its target (TaskOrderPowerAttackThrowProjectile):
		// a seed whose offset lands it by the victim.
		UnityEngine.Random.InitState(1);
		UsePowerOn(oGrenade, oBurnt.transform.position + new Vector3(0f, 0.5f * Scenes.F_CELL_SIZE, 0f));
		Assert.True(m_oChain.RunUntil(() => oBurnt.m_oCharacterTempModifierList.OfType<CharacterModifierBurningTemporary>().Any() || m_oChain.m_iFrame > 3000));
		Assert.True(m_oChain.m_iFrame <= 3000);
		Assert.Empty(EngineHost.Errors);
	}

	// J22, a repair order: a door built in a wall between two fires lit on the cells above and
	// below it (as HeatManager lights them) catches fire and is damaged
	// (ObjectOnMapFuncDestructible), which asks for its repair (ToDoRepair). One monster
	// selected, a right click on the door and "repair" in the menu send it there
	// (TaskWatchRepair): it repairs the door to full.
	[Fact]
	public void J22_ARepairOrderSendsTheSelectedMonsterToRepairADamagedDoor()
	{
		NewGame();
		IntVector2 o = BuildingTests.FreeArea(3, 3, ObjectOnMapType.WALL_WOOD);
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 1), BuildingTests.Cell(o, 2, 1));
		RightClick();
		ObjectOnMapDoor oDoor = Build<ObjectOnMapDoor>(ObjectOnMapType.DOOR_BASIC, BuildingTests.Cell(o, 1, 1));
		ObjectOnMapFuncDestructible oDestructible = oDoor.GetComponent<ObjectOnMapFuncDestructible>();
		foreach (IntVector2 oCell in new IntVector2[] { BuildingTests.Cell(o, 1, 0), BuildingTests.Cell(o, 1, 2) })
		{
			GridMap.m_sGridMap.SetHeat(oCell.x, oCell.y, 5f);
			ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.FIRE).GetComponent<ObjectOnMap>().SetOnMap(GridMap.m_sGridMap.GetCenterCell(oCell));
		}
		Fast();
		Assert.True(m_oChain.RunUntil(() => oDestructible.IsDamaghed() && GridMap.m_sGridMap.GetObjectOnMap<ObjectOnMapFire>(oDoor.m_oGridPosition) == null || m_oChain.m_iFrame > 3000));
		Assert.True(oDestructible.IsDamaghed());
		Assert.Single(ToDoRepair.m_sToDoRepair.m_oTodoTaskList);

		Monster oRepairer = Monster.m_sMonsterActiveList.First();
		MapBuilderInteraction.m_sMapEditorInteraction.AddSelectMonster(oRepairer);
		RightClick(oDoor.GetCenterWorldPos());
		ChooseInMenu(ScriptLocalization.CONTEXTUAL_ACTION_TARGET_REPAIR);
		Assert.IsType<TaskWatchRepair>(oRepairer.m_oCharaterAI.m_oTaskPool.m_oCurrentOrder);
		int iFrom = m_oChain.m_iFrame;
		Assert.True(m_oChain.RunUntil(() => !oDestructible.IsDamaghed() || m_oChain.m_iFrame > iFrom + 3000));
		Assert.False(oDestructible.IsDamaghed());
		Assert.Empty(ToDoRepair.m_sToDoRepair.m_oTodoTaskList);
		Assert.True(oRepairer.m_oCharacterVital.m_iTask_XP[(int)TaskManager.TaskGroupType.MAINTENANCE] > 0f);
		Assert.Empty(EngineHost.Errors);
	}

	// A new game's crypt prices (CryptBase's tiers): a job offer costs its quality's price, 30% more
	// when types are chosen, then its size's increase on top (quality 1, a type, size 2: 1000,
	// 1300, 1820); each team slot bought costs half as much again, rounded down to a hundred
	// (500, then 700), each crypt level half as much again (100, 150, 225). Without KSExtra's
	// marker file the Kickstarter monster is taken out of a list of types.
	[Fact]
	public void TheCryptsPricesRiseWithEachPurchaseAndKickstarterTypesStayOut()
	{
		NewGame();
		CryptManager oCrypt = CryptManager.m_sInstance;
		int iSlots = TeamSlotManager.m_sInstance.m_iNbTotalSlot;

		Assert.Equal(200, oCrypt.GetJobOfferPrice(0, new System.Collections.Generic.List<CharacterType>(), 0).GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));
		Assert.Equal(1820, oCrypt.GetJobOfferPrice(1, new System.Collections.Generic.List<CharacterType> { CharacterType.MUMMY }, 2).GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));

		Assert.Equal(500, oCrypt.GetNewSlotCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));
		oCrypt.UnlockNewSlot();
		Assert.Equal(iSlots + 1, TeamSlotManager.m_sInstance.m_iNbTotalSlot);
		Assert.Equal(700, oCrypt.GetNewSlotCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));

		Assert.Equal(100, oCrypt.GetNextCrypLevelCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));
		oCrypt.UnlockNextLevel();
		Assert.Equal(150, oCrypt.GetNextCrypLevelCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));
		oCrypt.UnlockNextLevel();
		Assert.Equal(225, oCrypt.GetNextCrypLevelCost().GetNbOnjectOnMap(ObjectOnMapType.EVILIUM));

		Assert.Equal(new[] { CharacterType.MUMMY }, KSExtra.m_sInstance.CharacterListDLC(new System.Collections.Generic.List<CharacterType> { CharacterType.MUMMY, CharacterType.NOSFERATUS }));
		Assert.False(KSExtra.m_sInstance.IsKS_DLC_Unlock(CharacterType.NOSFERATUS));
		Assert.Empty(EngineHost.Errors);
	}
}
