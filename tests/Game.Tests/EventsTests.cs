using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Random events (J32), the Evil League (J33), rank, rules, objectives and help (J36), game over
/// and the end screens (J37), played on the scene "InGame" as the start program builds it, after a
/// new game started from the main menu (StartChain).
/// </summary>
public class EventsTests : ChainTests
{
	public EventsTests() : base("events")
	{
	}

	/// <summary>
	/// The game clock set to the start of day iDay (as after iDay days of play).
	/// </summary>
	static void SetDay(int iDay)
	{
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(iDay) + 1f;
	}

	// J32: on day 10 the only event the default scenario allows is the colonel skeleton's mission
	// (a good event from day 10, no bad or hunter event yet): when the manager's countdown ends it
	// happens, its button waits in the row of event buttons; opened, the box offers to choose a
	// monster; the monster picked in the chooser and confirmed goes on mission and comes back a
	// day later. The loot box's boxes, bought and opened. Then the trees' awakening, for its day;
	// and the forest creatures' attack: a nest's spiders come at the mansion.
	[Fact]
	public void J32_TheTimerFiresTheEventItsRowAllowsAndItsChoiceSendsAMonsterOnMission()
	{
		NewGame();
		GameEventManager oManager = GameEventManager.m_sInstance;
		GameEvent oColonel = oManager.transform.Find("EventColonelSkeletonEasy").GetComponent<GameEvent>();
		Assert.Equal(GameEventsBase.Instance.Rows.Keys.OrderBy(s => s), oManager.m_oGameEventConfig.Keys.Select(e => e.name).OrderBy(s => s));
		SetDay(10);
		oManager.m_fTimeLeftBeforeNextEvent = 1f;

		Assert.True(m_oChain.RunUntil(() => oManager.m_oGameEventConfig.Keys.Any(e => e.m_bHasHappen)));
		Assert.Equal(new[] { oColonel }, oManager.m_oGameEventConfig.Keys.Where(e => e.m_bHasHappen));
		Assert.True(oManager.m_fTimeLeftBeforeNextEvent > DayNight.DayToInGameSecond(1f) - 1f);

		GameEventButton oButton = Assert.Single(EventMessageBoxManager.m_sInstance.GetComponentsInChildren<GameEventButton>());
		Object2DInputEvent oButtonInput = oButton.GetComponent<Object2DInputEvent>();
		oButtonInput.CallbackOnClick(oButtonInput);
		EventMessageBox oBox = EventMessageBoxManager.m_sInstance.m_oEventMessageBox;
		Assert.True(oBox.gameObject.activeInHierarchy);
		EventChoiceItem[] oChoices = oBox.GetComponentsInChildren<EventChoiceItem>();
		Assert.Equal(2, oChoices.Length);

		Tap(oChoices[0]);
		ChooseMonsterPanel oChooser = StartChain.Find<ChooseMonsterPanel>();
		Assert.True(oChooser.IsShown());
		Monster oMonster = Monster.m_sMonsterActiveList.First();
		oChooser.m_oMonsterChooser.Select(oMonster);
		m_oChain.Click(oChooser, "OnConfirm", "confirm the monster");
		oChoices = oBox.GetComponentsInChildren<EventChoiceItem>();
		Assert.Equal(3, oChoices.Length);
		Tap(oChoices[2]);

		Assert.False(oBox.gameObject.activeInHierarchy);
		Assert.Equal(Character.CharacterSituation.MISSION, oMonster.GetSituation());
		Time.timeScale = 240f;
		Assert.True(m_oChain.RunUntil(() => oMonster.GetSituation() == Character.CharacterSituation.ON_MAP));
		Assert.False(oColonel.m_bEvenActive);

		// The loot box (EventLootBox): three boxes bought in its box for their gold; each box tapped
		// opens and drops its contents at the door (none built: the road's entry); the box's OK
		// shows once all are open and closes it.
		Inventory.m_sInventory.Drop(30, ObjectOnMapType.GOLD, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		int iGold = InInventory(ObjectOnMapType.GOLD);
		oManager.transform.Find("EventLootBox").GetComponent<GameEvent>().Happen();
		oButtonInput = EventMessageBoxManager.m_sInstance.GetComponentsInChildren<GameEventButton>().Single(o => o.m_oMessageBoxConfig.m_sTitleDisplayed == ScriptLocalization.GAME_EVENT_LOOT_BOX_TITLE).GetComponent<Object2DInputEvent>();
		oButtonInput.CallbackOnClick(oButtonInput);
		Tap(oBox.GetComponentsInChildren<EventChoiceItem>()[1]);
		Assert.Equal(iGold - 30, InInventory(ObjectOnMapType.GOLD));
		CraftList oContents = new CraftList();
		oBox.m_oMessageBoxConfigEvent.m_oLootBoxContain.ForEach(o => oContents.Add(o));
		var oExpected = oContents.m_oObjectOnMapTypeValueList.ToDictionary(o => o.Key, o => o.Value + InInventory(o.Key));
		Assert.Equal(3, oBox.m_oMessageBoxConfigEvent.m_oLootBoxContain.Count);
		Assert.False(oBox.m_oOkButton.activeSelf);
		foreach (LootBoxUI oLootBox in oBox.m_oSpecicifvEventRoot[1].GetComponentsInChildren<LootBoxUI>())
		{
			Tap(oLootBox.GetComponent<Object2DInputEvent>(), "loot box");
		}
		Assert.True(m_oChain.RunUntil(() => oBox.m_oOkButton.activeSelf));
		IntVector2 oDoor = GridMap.m_sGridMap.GetGridPositionFromWorldPos(GridMap.m_sGridMap.m_oRoadEnterPosition[0]);
		Assert.All(oExpected, o => Assert.Equal(o.Value, InInventory(o.Key)));
		Assert.All(oExpected, o => Assert.Contains(ObjectOnMap.m_oObjectOnMapListByType[o.Key], p => Mathf.Abs(p.m_oGridPosition.x - oDoor.x) + Mathf.Abs(p.m_oGridPosition.y - oDoor.y) <= 3));
		m_oChain.Click(oBox, "OnOkNextClose", "OK");
		Assert.False(oBox.gameObject.activeInHierarchy);

		// The trees' awakening (EventMonsterTree, a bad event of the default scenario): as many
		// trees as the scene's event says wake as tree monsters where they stood; its day over,
		// they are trees again, where the monsters stand.
		GameEventTreeMonstersAwake oTrees = oManager.transform.Find("EventMonsterTree").GetComponent<GameEventTreeMonstersAwake>();
		float fStartHour = DayNight.m_sDayNight.GetTotalNbHour();
		oTrees.Happen();
		Character[] oTreeMonsters = Character.m_oCharacterForCharacterType[CharacterType.TREE_MONSTER].Where(c => c.isActiveAndEnabled).ToArray();
		ObjectOnMap[] oAwoken = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.TREE].Where(t => t.transform.position.x < -100000f).ToArray();
		Assert.Equal(oTrees.m_iNumberOfMonstersAwaken, oTreeMonsters.Length);
		Assert.Equal(oTreeMonsters.Length, oAwoken.Length);
		Vector3[] vStand = null;
		Assert.True(m_oChain.RunUntil(() =>
		{
			if (oTrees.m_bEvenActive) vStand = oTreeMonsters.Select(c => c.transform.position).ToArray();
			return !oTrees.m_bEvenActive;
		}));
		Assert.InRange(DayNight.m_sDayNight.GetTotalNbHour() - fStartHour, 24f * oTrees.m_fDurationDays, 24f * oTrees.m_fDurationDays + 1f);
		Assert.All(oTreeMonsters, c => Assert.False(c.gameObject.activeSelf));
		Assert.All(oAwoken, t => Assert.Contains(vStand, v => Vector3.Distance(v, t.transform.position) < Scenes.F_CELL_SIZE));

		// The spiders' attack: each spider nest of the map has spawned small spiders, one every
		// ten hours or so of play (the scene's nests). EventTwoSpiders (what FireEvent calls,
		// Happen) sends two of them at the mansion (a floor by the team), raises the attack alert
		// and brings the time back to normal: they come and bite a monster.
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		IntVector2 oFloor = BuildingTests.FreeArea(3, 3, ObjectOnMapType.FLOOR_WOOD);
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		BuildingTests.Drag(oFloor, BuildingTests.Cell(oFloor, 2, 2));
		RightClick();
		Assert.InRange(ForestCreature.m_sForestCreatureList.Count, 2 * ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.SPIDER_NEST].Count, ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.SPIDER_NEST].Count * new SpanwConfig().m_iMaxCreature);
		Assert.All(ForestCreature.m_sForestCreatureList, c => Assert.Equal(CharacterType.SPIDER_SMALL, c.m_eCharacterType));
		oManager.transform.Find("EventTwoSpiders").GetComponent<GameEvent>().Happen();
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.eAlertMessageType == AlertMessageType.ENNEMIE_ATTACK);
		ForestCreature[] oSpiders = ForestCreature.m_sForestCreatureList.Where(c => ((AttackerAI)c.m_oCharaterAI).m_eBehave == AttackerAI.Behave.ATTACKING_CONTROLLED_MONSTER).ToArray();
		Assert.Equal(2, oSpiders.Length);
		Assert.True(m_oChain.RunUntil(() => oSpiders.All(c => c.m_oCharaterAI.m_oTaskPool.m_oCurrentTask is TaskMissionAttackingSearch)));
		Time.timeScale = 30f;
		Assert.True(m_oChain.RunUntil(() => oSpiders.Any(c => c.m_oCharaterAI.GetCharacterAttackTarget() is Monster)));
		Monster oBitten = (Monster)oSpiders.First(c => c.m_oCharaterAI.GetCharacterAttackTarget() is Monster).m_oCharaterAI.GetCharacterAttackTarget();
		float fLife = oBitten.m_oCharacterVital.m_fLife;
		Assert.True(m_oChain.RunUntil(() => oBitten.m_oCharacterVital.m_fLife < fLife));
		Assert.Empty(EngineHost.Errors);
	}

	// J33: a victim killed at night, the last of the day, does the basic kill rule (10 evilium at
	// once); at the next dawn the Evil League convokes the villain; its OK opens the league's
	// office, where the contract is checked and the paper of the points taken: the rules done are
	// paid in evilium (10 more) and their counts start again. The game saved after the kill and
	// loaded back has its rule count again.
	[Fact]
	public void J33_TheLeagueConvokesAfterTheFirstKillAndPaysTheRulesInEvilium()
	{
		NewGame();
		VictimWaveManager.m_sVictimWaveManager.SendVictimWave(new[] { CharacterType.VICTIM_BASIC }, 0, 0, 0, 0f);
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == 1));
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(1f) - 20f;
		m_oChain.RunFrames(1);
		Assert.False(DayNight.m_sDayNight.m_bIsDay);

		Victim.m_sVictimeActiveList.Single().m_oCharacterVital.m_fLife = 0f;
		Assert.Equal(1, RulesManager.m_sInstance.m_oNbRulesDone[RulesType.BASIC_KILL]);
		Assert.Equal(10, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.True(m_oChain.Save("J33"));

		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(1f) + DayNight.FIRST_DAY_TIME - 1f;
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Exists(o => o.eAlertMessageType == AlertMessageType.EVIL_CONTRACT)));
		UserAlertManager.AlertMessage oAlert = UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Single(o => o.eAlertMessageType == AlertMessageType.EVIL_CONTRACT);
		m_oChain.Click(oAlert.m_oGUI.GetComponent<UserAlertGUI>(), "OnClick", "the league's convocation");
		m_oChain.Click(oAlert.m_oMessageBox, "OnOkNextClose", "OK");

		EvilLeagueScreen oOffice = StartChain.Find<EvilLeagueScreen>();
		Assert.True(oOffice.IsShown());
		Assert.True(m_oChain.RunUntil(() => oOffice.m_oGameObjectSequence[0].activeSelf));
		m_oChain.Click(oOffice, "OnOkCheckContract", "check the contract");
		Assert.True(oOffice.m_oGameObjectSequence[1].activeSelf);
		m_oChain.Click(oOffice, "OnTakePointPaper", "take the paper");
		Assert.True(oOffice.m_oGameObjectSequence[2].activeSelf);

		Assert.Equal(20, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.Equal(20, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.EVILIUM));
		Assert.All(RulesManager.m_sInstance.m_oNbRulesDone.Values, iCount => Assert.Equal(0, iCount));
		TMPro.TextMeshProUGUI oBasicKill = oOffice.m_oPointText[(int)RulesType.BASIC_KILL];
		Assert.True(m_oChain.RunUntil(() => oBasicKill.text == "1 X 10"));

		m_oChain.Click(StartChain.Find<GameOver>(), "LoadLastSave", "load last save");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded));
		Assert.Equal(1, RulesManager.m_sInstance.m_oNbRulesDone[RulesType.BASIC_KILL]);
		Assert.Empty(EngineHost.Errors);
	}

	// J36: the first rank asks for two closed rooms and three days: with the rooms built (at once,
	// as the cheat "build" does) the rank waits for the third day, then is done: its alert's OK
	// gives the reward (a team slot more and three monsters to choose from, the one hired joins
	// the team); the rank panel then shows the second rank's objectives, the interface names it
	// as the next, and the hint about the ranks comes. The tutorial's objectives (ObjectivesManager)
	// came as alerts at the start; a victims' door in a room's wall does one of them, whose done
	// state is saved and read back with the player's data.
	[Fact]
	public void J36_TwoClosedRoomsAndThreeDaysMakeTheFirstRankWhoseAlertGivesTheReward()
	{
		NewGame();
		DebugManager.m_sDebugManager.m_sDebugInstantBuild = true;
		IntVector2 o = BuildingTests.FreeArea(9, 5, ObjectOnMapType.FLOOR_WOOD, ObjectOnMapType.WALL_WOOD);
		Scenes.BuildButton(ObjectOnMapType.FLOOR_WOOD).OnClick();
		BuildingTests.Drag(BuildingTests.Cell(o, 1, 1), BuildingTests.Cell(o, 3, 3));
		BuildingTests.Drag(BuildingTests.Cell(o, 5, 1), BuildingTests.Cell(o, 7, 3));
		RightClick();
		Scenes.BuildButton(ObjectOnMapType.WALL_WOOD).OnClick();
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 0), BuildingTests.Cell(o, 8, 0));
		BuildingTests.Drag(BuildingTests.Cell(o, 0, 4), BuildingTests.Cell(o, 8, 4));
		foreach (int iColumn in new[] { 0, 4, 8 })
		{
			BuildingTests.Drag(BuildingTests.Cell(o, iColumn, 1), BuildingTests.Cell(o, iColumn, 3));
		}
		RightClick();
		Assert.Equal(2, RoomManager.m_sRoomManager.m_oRoomList.Count(r => r.m_bIsClosed));
		Assert.Equal(0, RankManager.m_sInstance.m_iNextRank);
		Assert.Equal("1", StartChain.Find<RankDisplay>().m_oText.text);

		int iSlots = TeamSlotManager.m_sInstance.m_iNbTotalSlot;
		SetDay(3);
		Assert.True(m_oChain.RunUntil(() => RankManager.m_sInstance.m_iNextRank == 1));
		Assert.Equal(0, RankManager.m_sInstance.m_iRankDone);
		// Disabled and enabled again, the manager keeps its progress and its six ranks.
		RankManager.m_sInstance.enabled = false;
		RankManager.m_sInstance.enabled = true;
		Assert.Equal(1, RankManager.m_sInstance.m_iNextRank);
		Assert.Equal(string.Empty, RankManager.m_sInstance.GetTextObjectivesRank(6));
		UserAlertManager.AlertMessage oAlert = UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Single(a => a.m_eMessageTitle == LocalizeEnum.RANK_NEW_RANK);
		m_oChain.Click(oAlert.m_oGUI.GetComponent<UserAlertGUI>(), "OnClick", "the new rank");
		m_oChain.Click(oAlert.m_oMessageBox, "OnOkNextClose", "OK");
		Assert.Equal(iSlots + 1, TeamSlotManager.m_sInstance.m_iNbTotalSlot);
		ChooseCharacterPanel oChooser = StartChain.Find<ChooseCharacterPanel>();
		Assert.True(oChooser.IsShown());
		Assert.Equal(3, oChooser.m_oMonsterListChoices.NbMonsterInList());
		int iMonsters = Monster.m_sMonsterActiveList.Count;
		m_oChain.Click(oChooser, "OnTakeTeamSelection", "hire");
		m_oChain.Click(oChooser, "OnConfirm", "confirm");
		Assert.True(m_oChain.RunUntil(() => Monster.m_sMonsterActiveList.Count == iMonsters + 1));

		RankPanel oRankPanel = StartChain.Find<RankPanel>();
		m_oChain.Click(oRankPanel, "Show", "rank");
		Assert.Equal(RankManager.m_sInstance.GetTextObjectivesRank(1), oRankPanel.m_oTextObjectives.text);
		Assert.Equal("2", StartChain.Find<RankDisplay>().m_oText.text);
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Exists(a => a.m_eMessageTitle == LocalizeEnum.USER_MESSAGE_RANK)));

		// The red door room's objective done, its alert is archived and hidden (it keeps its place
		// in the list of objectives, which nothing empties).
		Assert.Equal(new[] { LocalizeEnum.OBJECTIVE_BUILD_MONSTER_BED, LocalizeEnum.OBJECTIVE_BUILD_RED_DOOR_ROOM, LocalizeEnum.OBJECTIVE_PUBLISH_ADVERT },
			UserAlertManager.m_sUserAlertManager.m_oAlertMessageObjectif.Select(a => a.m_eMessageTitle));
		UserAlertManager.AlertMessage oRedDoorAlert = UserAlertManager.m_sUserAlertManager.m_oAlertMessageObjectif[1];
		Assert.True(oRedDoorAlert.m_oGUI.activeSelf);
		m_oChain.Click(oRankPanel, "Hide", "close the rank panel");
		Scenes.BuildButton(ObjectOnMapType.DOOR_VICTIM).OnClick();
		BuildingTests.ClickOn(BuildingTests.Cell(o, 2, 0));
		RightClick();
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive.Contains(oRedDoorAlert)));
		Assert.False(oRedDoorAlert.m_oGUI.activeSelf);
		Assert.True(UserAlertManager.m_sUserAlertManager.m_oAlertMessageObjectif[0].m_oGUI.activeSelf);
		Assert.True(m_oChain.Save("J36"));
		JObject oSave = JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile));
		ObjectiveBuildRedDoorRoom oRedDoorRoom = StartChain.Find<ObjectiveBuildRedDoorRoom>();
		Assert.False(oRedDoorRoom.m_bIsDoneSaved);
		PlayerData.m_sPlayerData.GetData(oSave);
		Assert.True(oRedDoorRoom.m_bIsDoneSaved);
		Assert.False(StartChain.Find<ObjectiveBuildBedForMonster>().m_bIsDoneSaved);
		Assert.Empty(EngineHost.Errors);
	}

	// J36: the beginner's hints (DynamicHelp) wait while the options' "help for beginners" is
	// off; switched on, the basic controls come up among the player's alerts and then the box
	// that shows where the messages are. A tap on the basic controls' entry in the list (its input
	// zone) opens the alert's box with its title and text, a second tap closes it; its Archive
	// moves the alert to the archive that the alert log lists.
	[Fact]
	public void J36_BeginnerHintsFollowTheOptionAndComeAsAlerts()
	{
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		SwitchHelpBegin();
		Assert.False(Managers.m_oConfigManager.m_bHelpBegin);
		Assert.True(m_oChain.NewGame());

		m_oChain.RunFrames(120);
		Assert.DoesNotContain(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.m_eMessageTitle == LocalizeEnum.USER_MESSAGE_BASIC_CONTROLS);

		SwitchHelpBegin();
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Exists(o => o.m_eMessageTitle == LocalizeEnum.USER_MESSAGE_BASIC_CONTROLS)));
		Assert.True(m_oChain.RunUntil(() => StartChain.Find<MessageBox>() != null && StartChain.Find<MessageBox>().m_oTextTitle.text == ScriptLocalization.USER_MESSAGE_LOOK_MESSAGE));

		UserAlertManager.AlertMessage oAlert = UserAlertManager.m_sUserAlertManager.m_oAlertMessage.Single(o => o.m_eMessageTitle == LocalizeEnum.USER_MESSAGE_BASIC_CONTROLS);
		Object2DInputEvent oEntry = oAlert.m_oGUI.GetComponent<UserAlertGUI>().m_oInput;
		Tap(oEntry, "the basic controls");
		MessageBox oBox = oAlert.m_oMessageBox;
		Assert.True(oBox.gameObject.activeInHierarchy);
		Assert.Equal(ScriptLocalization.USER_MESSAGE_BASIC_CONTROLS, oBox.m_oTextTitle.text);
		Assert.Equal(ScriptLocalization.USER_MESSAGE_BASIC_CONTROLE_MORE_INFO, oBox.m_oTextDescription.text);
		Tap(oEntry, "the basic controls");
		Assert.False(oBox.gameObject.activeSelf);
		Tap(oEntry, "the basic controls");
		Assert.True(oAlert.m_oMessageBox.gameObject.activeInHierarchy);
		m_oChain.Click(oAlert.m_oMessageBox, "OnArchive", "Archive");
		Assert.DoesNotContain(oAlert, UserAlertManager.m_sUserAlertManager.m_oAlertMessage);
		Assert.Contains(oAlert, UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive);
		UserAlertLogPanel oLog = InGUI<UserAlertLogPanel>();
		oLog.gameObject.SetActive(true);
		Assert.Contains(ScriptLocalization.USER_MESSAGE_BASIC_CONTROLS, oLog.m_oAlertLogs.m_oItemList.Select(o => o.GetComponent<AlertMessageItem>().m_oAlertMessageTitle.text));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// The options menu opened (MainMenuUIAction.OnOption), its "help for beginners" switched,
	/// closed.
	/// </summary>
	void SwitchHelpBegin()
	{
		MainMenuUIAction oAction = StartChain.Find<MainMenuUIAction>();
		m_oChain.Click(oAction, "OnOption", "options");
		OptionMenu oOptionMenu = oAction.m_oOption.GetComponent<OptionMenu>();
		m_oChain.Click(oOptionMenu, "SwitchHelpBegin", "help for beginners");
		m_oChain.Click(oOptionMenu, "OnOk", "OK");
	}

	// J37: once the last monster dies the game over panel comes after its 3 s, with the victims
	// killed and the days survived; "Restart" starts a new game on a new map.
	[Fact]
	public void J37_TheLastMonsterDeadShowsTheGameOverWhoseRestartStartsANewGame()
	{
		NewGame();
		SetDay(4);
		KillManager.m_sKillManager.m_iNbKillVictim = 7;
		GameOver oGameOver = StartChain.Find<GameOver>();

		foreach (Monster oMonster in Monster.m_sMonsterActiveList.ToList())
		{
			oMonster.m_oCharacterVital.m_fLife = 0f;
		}
		Assert.Empty(Monster.m_sMonsterActiveList);
		m_oChain.RunFrames(170);
		Assert.False(oGameOver.IsShown());
		m_oChain.RunFrames(20);
		Assert.True(oGameOver.IsShown());
		GameOverScreen oScreen = oGameOver.GetComponentInChildren<GameOverScreen>();
		Assert.EndsWith(": 7", oScreen.m_oNbKill.text);
		Assert.EndsWith(": 4", oScreen.m_oNbDays.text);

		string sOldMap = GridMap.m_sGridMap.m_sMapUniqueID;
		m_oChain.Click(oGameOver, "Restart", "Restart");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is InGameState && MapManager.m_bIsMapLoaded && StartChain.Find<StartGamePanel>().IsShown()));
		Assert.True(MapManager.m_bNewGame);
		Assert.NotEqual(sOldMap, GridMap.m_sGridMap.m_sMapUniqueID);
		Assert.Empty(Monster.m_sMonsterActiveList);
		Assert.Empty(EngineHost.Errors);
	}

	// J37: a monster that comes during the game over's 3 s holds the game over back.
	[Fact]
	public void J37_AMonsterComingDuringTheDelayHoldsTheGameOverBack()
	{
		NewGame();
		GameOver oGameOver = StartChain.Find<GameOver>();
		foreach (Monster oMonster in Monster.m_sMonsterActiveList.ToList())
		{
			oMonster.m_oCharacterVital.m_fLife = 0f;
		}
		m_oChain.RunFrames(100);
		CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CryptBase.Instance.GRYPT_CONFIG._DefaultMonster[0], GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition), true);
		Assert.Single(Monster.m_sMonsterActiveList);
		m_oChain.RunFrames(200);
		Assert.False(oGameOver.IsShown());
		Assert.Empty(EngineHost.Errors);
	}

	// J37: in a demo build (DemoTime active) the end screen comes once the demo's time is up; the
	// name and e-mail left there are appended to EmailRegister.txt beside the game's data, and the
	// fields emptied for the next player; its "main menu" goes back to the main menu.
	[Fact]
	public void J37_TheDemoEndScreenRegistersTheEmailsInTheDataFolder()
	{
		NewGame();
		DemoTime oDemoTime = StartChain.Find<SwitchVersion>().m_oDemoTime.GetComponent<DemoTime>();
		oDemoTime.m_fDurationInSeconde = 2f;
		oDemoTime.gameObject.SetActive(true);
		m_oChain.RunFrames(110);
		Assert.False(oDemoTime.m_oEndScreen.IsShown());
		m_oChain.RunFrames(20);
		Assert.True(oDemoTime.m_oEndScreen.IsShown());

		FinalScreen oFinalScreen = oDemoTime.m_oEndScreen.GetComponentInChildren<FinalScreen>();
		oFinalScreen.m_oInputFieldName.text = "Mina";
		oFinalScreen.m_oInputFieldEmail.text = "mina@example.org";
		m_oChain.Click(oFinalScreen, "RegisterEmail", "Register");
		oFinalScreen.m_oInputFieldName.text = "Jonathan";
		oFinalScreen.m_oInputFieldEmail.text = "jh@example.org";
		m_oChain.Click(oFinalScreen, "RegisterEmail", "Register");

		Assert.Equal(new[] { "Name, Email", "Mina , mina@example.org", "Jonathan , jh@example.org" }, File.ReadAllLines(Path.Combine(m_sDataPath, "EmailRegister.txt")));
		Assert.Equal("", oFinalScreen.m_oInputFieldName.text);
		Assert.Equal("", oFinalScreen.m_oInputFieldEmail.text);

		m_oChain.Click(oFinalScreen, "MainMenu", "main menu");
		Assert.True(m_oChain.RunUntil(() => StartChain.Current is MainMenuState && GlobalIngame.m_sMainMenu.IsShown()));
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// A tap on a choice line of the event box (its input zone's tap).
	/// </summary>
	static void Tap(EventChoiceItem oChoice)
	{
		Object2DInputEvent oInput = oChoice.GetComponent<Object2DInputEvent>();
		oInput.CallbackTap(oInput);
	}
}
