using System;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// One random event of the scene: the child of GameEventManager named after its GameEventsBase
	/// row, the GameEvent class that plays it, and the terms of its title and description where
	/// the localization names one after the event (LocalizeEnum 0 otherwise).
	/// </summary>
	sealed class EventEntry
	{
		public string m_sName;
		public Type m_oType;
		public LocalizeEnum m_eTitle;
		public LocalizeEnum m_eDescription;

		public EventEntry(string sName, Type oType, LocalizeEnum eTitle, LocalizeEnum eDescription)
		{
			m_sName = sName;
			m_oType = oType;
			m_eTitle = eTitle;
			m_eDescription = eDescription;
		}
	}

	static EventEntry Event(string sName, Type oType)
	{
		return new EventEntry(sName, oType, 0, 0);
	}

	static EventEntry Event(string sName, Type oType, LocalizeEnum eTitle, LocalizeEnum eDescription)
	{
		return new EventEntry(sName, oType, eTitle, eDescription);
	}

	/// <summary>
	/// The events GameEventManager plays, one for each GameEventsBase row, in the table's order.
	/// The class is the one the name tells (the merchants, the rain, the road cut, the hunter
	/// groups...); where no class bears the name, the nearest by what the event does: the
	/// undertaker sells corpses (GameEventHearseSells), the vampire bar and the necromancer offer a
	/// trade that can come back later (GameEventBuy, as their "come later" terms say), the corpse
	/// burger buys from the player (GameEventSell), the hallucinogenic mushrooms boost the fights
	/// (GameEventBoostEXP), the comic-con and the goths bring victims carrying more loot
	/// (GameEventBonusLoot).
	/// </summary>
	static readonly EventEntry[] s_oGameEvents = new EventEntry[]
	{
		Event("EventMarchandMonsterPhone", typeof(GameEventMarchand)),
		Event("EventMarchandItemPhone", typeof(GameEventMarchand)),
		Event("EventMarchandFoodPhone", typeof(GameEventMarchand)),
		Event("EventHunterGroupVillager", typeof(GameEventVillagersAttack)),
		Event("EventMarchandFood", typeof(GameEventMarchand)),
		Event("EventMarchandMonster", typeof(GameEventMarchand)),
		Event("EventMarchandItem", typeof(GameEventMarchand)),
		Event("EventUnderTaker", typeof(GameEventHearseSells), LocalizeEnum.GAME_EVENT_UNDERTAKER_TITLE, LocalizeEnum.GAME_EVENT_UNDERTAKER_DESC),
		Event("EventVampireBar", typeof(GameEventBuy), LocalizeEnum.GAME_EVENT_BAR_VAMPIRE_TITLE, LocalizeEnum.GAME_EVENT_BAR_VAMPIRE_DESC),
		Event("EventComic-con", typeof(GameEventBonusLoot), LocalizeEnum.GAME_EVENT_COMIC_CON_TITLE, LocalizeEnum.GAME_EVENT_COMIC_CON_DESCRIPTION),
		Event("EventSales", typeof(GameEventSales), LocalizeEnum.GAME_EVENT_SALES_TITLE, LocalizeEnum.GAME_EVENT_SALES_DESCRIPTION),
		Event("EventNecromancer", typeof(GameEventBuy), LocalizeEnum.GAME_EVENT_NECROMANCER_TITLE, LocalizeEnum.GAME_EVENT_NECROMANCER_DESC),
		Event("EventVillageParty", typeof(GameEventVillageParty), LocalizeEnum.GAME_EVENT_VILLAGE_PARTY_TITLE, LocalizeEnum.GAME_EVENT_VILLAGE_PARTY_DESCRIPTION),
		Event("EventCorpseBurger", typeof(GameEventSell)),
		Event("EventChampigonHallucinogenes", typeof(GameEventBoostEXP)),
		Event("EventGoths", typeof(GameEventBonusLoot)),
		Event("EventTombRider", typeof(GameEventTombRider), LocalizeEnum.GAME_EVENT_TOMB_RIDER_TITLE, LocalizeEnum.GAME_EVENT_TOMB_RIDER_DESCRIPTION),
		Event("EventBloodMoon", typeof(GameEventBloodMoon), LocalizeEnum.GAME_EVENT_BLOOD_MOON_TITLE, LocalizeEnum.GAME_EVENT_BLOOD_MOON_DESCRIPTION),
		Event("EventGhost", typeof(GameEventGhost), LocalizeEnum.GAME_EVENT_GHOST_TITLE, LocalizeEnum.GAME_EVENT_GHOST_DESCRIPTION),
		Event("EventLootBox", typeof(GameEventLootBox), LocalizeEnum.GAME_EVENT_LOOT_BOX_TITLE, LocalizeEnum.GAME_EVENT_LOOT_BOX_DESC),
		Event("EventCoffin", typeof(GameEventCoffin), LocalizeEnum.GAME_EVENT_COFFIN_TITLE, LocalizeEnum.GAME_EVENT_COFFIN_DESC),
		Event("EventChest", typeof(GameEventChest), LocalizeEnum.GAME_EVENT_CHEST_TITLE, LocalizeEnum.GAME_EVENT_CHEST_DESC),
		Event("EventSuspicionHitman", typeof(GameEventSuspicion), LocalizeEnum.GAME_EVENT_HITMAN_TITLE, LocalizeEnum.GAME_EVENT_HITMAN_DESC),
		Event("EventSuspicionHacker", typeof(GameEventSuspicion), LocalizeEnum.GAME_EVENT_HACKER_TITLE, LocalizeEnum.GAME_EVENT_HACKER_DESC),
		Event("EventColonelSkeletonEasy", typeof(GameEventColonelSkeletonEasy), LocalizeEnum.GAME_EVENT_COLONEL_SKELETON_EASY_TITLE, LocalizeEnum.GAME_EVENT_COLONEL_SKELETON_EASY_DESCRIPTION),
		Event("EventColonelSkeletonHard", typeof(GameEventColonelSkeletonHard), LocalizeEnum.GAME_EVENT_COLONEL_SKELETON_HARD_TITLE, LocalizeEnum.GAME_EVENT_COLONEL_SKELETON_HARD_DESCRIPTION),
		Event("EventColonelSkeleton", typeof(GameEventSendMonster)),
		Event("EventRainEasy", typeof(GameEventRain), LocalizeEnum.GAME_EVENT_RAIN_EASY_TITLE, 0),
		Event("EventMonsterTree", typeof(GameEventTreeMonstersAwake), LocalizeEnum.GAME_EVENT_MONSTER_TREE_TITLE, LocalizeEnum.GAME_EVENT_MONSTER_TREE_DESCRIPTION),
		Event("EventVirus", typeof(GameEventVirus), LocalizeEnum.GAME_EVENT_VIRUS_TITLE, LocalizeEnum.GAME_EVENT_VIRUS_DESC),
		Event("EventCutRoad", typeof(GameEventRoadCut), LocalizeEnum.GAME_EVENT_ROAD_BLOCK_TITLE, LocalizeEnum.GAME_EVENT_ROAD_BLOCK_DESC),
		Event("EventSummerBreak", typeof(GameEventSummerBreak), LocalizeEnum.GAME_EVENT_VILLAGE_SUMMER_BREAK_TITLE, LocalizeEnum.GAME_EVENT_VILLAGE_SUMMER_BREAK_DESCRIPTION),
		Event("EventVillainWeak", typeof(GameEventAttackVillainWeak), LocalizeEnum.GAME_EVENT_VILLAIN_1_TITLE, 0),
		Event("EventRainHard", typeof(GameEventRain), LocalizeEnum.GAME_EVENT_RAIN_HARD_TITLE, 0),
		Event("EventCutRoadHard", typeof(GameEventRoadCut), LocalizeEnum.GAME_EVENT_ROAD_BLOCK_TITLE, LocalizeEnum.GAME_EVENT_ROAD_BLOCK_DESC),
		Event("EventOneSpider", typeof(GameEventForestCreatureAttack)),
		Event("EventTwoSpiders", typeof(GameEventForestCreatureAttack)),
		Event("EventHunterGroup1VillagerUnarmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_1_VILLAGER_UNARMED_TITLE, 0),
		Event("EventHunterGroup2VillagerUnarmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_VILLAGER_UNARMED_TITLE, 0),
		Event("EventHunterGroup2RedNeck", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_TITLE, 0),
		Event("EventHunterGroup2Survivor", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_TITLE, 0),
		Event("EventHunterGroupGinny", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_GINNY_TITLE, 0),
		Event("EventHunterGroup2VillagerArmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_VILLAGER_ARMED_TITLE, 0),
		Event("EventHunterGroupVanHelsingPriestKill", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_VANHELSING_PRIESTKILL_TITLE, 0),
		Event("EventHunterGroupPoliceman", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_POLICEMAN_TITLE, 0),
		Event("EventHunterGroup2Survivor1Golf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_1GOLF_TITLE, 0),
		Event("EventHunterGroup1Templar", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_1_TEMPLAR_TITLE, 0),
		Event("EventHunterGroup3RedNeckProtect", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_PROTECT_TITLE, 0),
		Event("EventHunterGroup2RedNeckBat", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_TITLE, 0),
		Event("EventHunterGroupGinnySurvivorRedneck", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_GINNY_SURVIVOR_REDNECK_TITLE, 0),
		Event("EventHunterGroup2RedNeckBatProtect", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_PROTECT_TITLE, 0),
		Event("EventHunterGroup2Templar1Shield", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_1SHIELD_TITLE, 0),
		Event("EventHunterGroup2TemplarNoShield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1PRIEST_TITLE, 0),
		Event("EventHunterGroup3SurvivorGolf2Bat1Helmet", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_SURVIVOR_GOLF_2BAT_1HELMET_TITLE, 0),
		Event("EventHunterGroupLaurie", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_LAURIE_TITLE, 0),
		Event("EventHunterGroup3RedNeckShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_SHOTGUN_TITLE, 0),
		Event("EventHunterGroupLaurieSurvivorGun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_LAURIE_SURVIVOR_GUN_TITLE, 0),
		Event("EventHunterGroup2TemplarNoShield1Shield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1SHIELD_1PRIEST_TITLE, 0),
		Event("EventHunterGroup4Survivor2batDiskGolf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_4_SURVIVOR_2BAT_DISK_GOLF_TITLE, 0),
		Event("EventHunterGroup3RedNeckDynamit", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_DYNAMIT_TITLE, 0),
		Event("EventHunterGroupAsh", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_ASH_TITLE, 0),
		Event("EventHunterGroup5Survivor2ShotgunBatGolf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2SHOTGUN_BAT_GOLF_TITLE, 0),
		Event("EventHunterGroup3TemplarShield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_1PRIEST_TITLE, 0),
		Event("EventHunterGroup3TemplarShield2Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_2PRIEST_TITLE, 0),
		Event("EventHunterGroup5SurvivorBatDiskGolfHandHlementShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_BAT_DISK_GOLF_HAND_HLEMENT_SHOTGUN_TITLE, 0),
		Event("EventHunter5GroupSurvivor2Bat3Shotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2BAT_3SHOTGUN_TITLE, 0),
		Event("EventHunterGroupAsh2SurvivorKnifeShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_ASH_2_SURVIVOR_KNIFE_SHOTGUN_TITLE, 0),
	};

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The objects of the random events (J32): GameEventManager's named events, the event message
	/// box with its queue of event buttons, the monster chooser of the missions, and the managers
	/// the events act through.
	/// </summary>
	static partial void BuildEvents(GameObject oRoot)
	{
		GameObject oManagers = oRoot.transform.Find("Managers").gameObject;
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;

		SuspicionManager oSuspicionManager = oRoot.GetComponentInChildren<SuspicionManager>(true);
		if (oSuspicionManager.m_oSuspicionBonusMalus == null)
		{
			// The suspicion tiers are scene data the scripts do not give; the code needs two at
			// least (MaxSuspicionAttack reads the one before the last). Two neutral tiers at the
			// maximum: no bonus or malus on the victims (1, the multiplier above every tier) and
			// no villagers' attack (the level never exceeds its maximum).
			oSuspicionManager.m_oSuspicionBonusMalus = new SuspicionManager.SuspicionBonusMalus[2];
			for (int i = 0; i < oSuspicionManager.m_oSuspicionBonusMalus.Length; ++i)
			{
				oSuspicionManager.m_oSuspicionBonusMalus[i] = new SuspicionManager.SuspicionBonusMalus();
				oSuspicionManager.m_oSuspicionBonusMalus[i].m_fTopThreshold = oSuspicionManager.m_fMaxSuspicion;
				oSuspicionManager.m_oSuspicionBonusMalus[i].m_iBonusMalusNbVictims = 1f;
			}
		}
		BuildAlertTexts(oRoot, oGUI);
		BuildWeather(oRoot, oManagers, oGUI);
		BuildEventMessageBox(oGUI);
		ChooseMonsterPanel oChooseMonsterPanel = BuildChooseMonsterPanel(oGUI);
		BuildGameEvents(oManagers.GetComponentInChildren<GameEventManager>(true).gameObject, oChooseMonsterPanel);
		BuildEvilLeague(oRoot, oManagers, oGUI);
		BuildDemoEnd(oRoot, oGUI);
		BuildRank(oRoot, oGUI);
		BuildTwitch(oManagers, oGUI);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The Twitch chat vote (J34): TwitchManager beside the other managers (its vote timer reads
	/// GameEventManager, DayNight and the game state; its join reports to the settings menu, its
	/// vote goes to the vote panel); the settings menu (the channel name, the minutes between
	/// votes, the voting switch and the box that tells whether the channel was joined) and the
	/// vote panel (the three events, their vote names and bars, the count). The chat client is
	/// the boot scene's. The menu's bounds and default of the minutes are scene data the scripts
	/// do not give: they stay at 0.
	/// </summary>
	static void BuildTwitch(GameObject oManagers, GameObject oGUI)
	{
		NewChild<TwitchManager>("TwitchManager", oManagers);

		TwitchSettingsMenu oSettingsMenu = NewWidgets(NewPanel<TwitchSettingsMenu>("TwitchSettingsMenu", oGUI));
		oSettingsMenu.m_oMessageBoxPanel = NewPanel<InGamePanel>("MessageBoxPanel", oSettingsMenu.gameObject);
		oSettingsMenu.m_oMessageBox = NewWidgets(NewUI<MessageBox>("MessageBox", oSettingsMenu.m_oMessageBoxPanel.m_oPanelDisplayRoot));

		NewWidgets(NewPanel<TwitchEventVotePanel>("TwitchEventVotePanel", oGUI));
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The villain's rank (J36): RankManager's reward of new monsters goes through the new-game
	/// monster chooser, one rank picture a rank of its table (six, no art); the rank panel the
	/// interface's button opens (the next rank's objectives and reward); the next rank shown in
	/// the interface (RankDisplay, from the game's first update); the tutorial's objectives (ObjectivesManager: build a monster's bed, a room
	/// with a victims' door, publish an advert, with the terms named after them).
	/// </summary>
	static void BuildRank(GameObject oRoot, GameObject oGUI)
	{
		RankManager oRankManager = oRoot.GetComponentInChildren<RankManager>(true);
		oRankManager.m_oChooseCharacterPanel = oRoot.GetComponentInChildren<ChooseCharacterPanel>(true);
		oRankManager.m_oRankSpriteList = new Sprite[6];

		RankPanel oRankPanel = NewWidgets(NewPanel<RankPanel>("RankPanel", oGUI));
		NewWidgets(NewChild<RankDisplay>("RankDisplay", oGUI));

		ObjectivesManager oObjectivesManager = NewChild<ObjectivesManager>("ObjectivesManager", oRoot.transform.Find("Managers").gameObject);
		oObjectivesManager.m_oObjectivesList = new Objective[]
		{
			NewObjective<ObjectiveBuildBedForMonster>(oObjectivesManager, LocalizeEnum.OBJECTIVE_BUILD_MONSTER_BED, LocalizeEnum.OBJECTIVE_BUILD_MONSTER_BED_MORE_INFO),
			NewObjective<ObjectiveBuildRedDoorRoom>(oObjectivesManager, LocalizeEnum.OBJECTIVE_BUILD_RED_DOOR_ROOM, LocalizeEnum.OBJECTIVE_BUILD_RED_DOOR_ROOM_MORE_INFO),
			NewObjective<ObjectivePublishAdvert>(oObjectivesManager, LocalizeEnum.OBJECTIVE_PUBLISH_ADVERT, LocalizeEnum.OBJECTIVE_PUBLISH_ADVERT_MORE_INFO),
		};
	}

	static T NewObjective<T>(ObjectivesManager oObjectivesManager, LocalizeEnum eTitle, LocalizeEnum eMoreInfo) where T : Objective
	{
		T oObjective = NewChild<T>(typeof(T).Name, oObjectivesManager.gameObject);
		oObjective.m_eObjectiveTitle = eTitle;
		oObjective.m_eObjectiveMoreInfo = eMoreInfo;
		return oObjective;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The demo's end (J37): DemoTime, active in the demo builds only (SwitchVersion's
	/// m_oDemoTime: inactive here, the full game), which shows the end screen (FinalScreen: the
	/// name and e-mail the player leaves) once its time is up, unless the demo video plays. Its
	/// duration is a build setting the scripts do not give (0).
	/// </summary>
	static void BuildDemoEnd(GameObject oRoot, GameObject oGUI)
	{
		DemoTime oDemoTime = NewChild<DemoTime>("DemoTime", oGUI);
		oDemoTime.gameObject.SetActive(false);
		oDemoTime.m_oVideo = NewPanel<InGamePanel>("VideoPanel", oGUI);
		oDemoTime.m_oEndScreen = NewPanel<InGamePanel>("EndScreen", oGUI);
		oDemoTime.m_oEndScreen.m_bFullScreen = true;
		NewWidgets(NewChild<FinalScreen>("FinalScreen", oDemoTime.m_oEndScreen.m_oPanelDisplayRoot));
		oRoot.GetComponentInChildren<SwitchVersion>(true).m_oDemoTime = oDemoTime.gameObject;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The Evil League (J33): EvilLeagueManager, whose convocation opens the league's office
	/// (EvilLeagueScreen: the convocation, the contract checked, the paper of the points: a line a
	/// rule, the total, the mansion's quality gauge and its gold), and the mansion's quality
	/// levels. The levels' bounds and gold are scene data the scripts do not give: one level, at
	/// its defaults (no gold).
	/// </summary>
	static void BuildEvilLeague(GameObject oRoot, GameObject oManagers, GameObject oGUI)
	{
		EvilLeagueManager oEvilLeagueManager = oRoot.GetComponentInChildren<EvilLeagueManager>(true);

		EvilLeagueScreen oScreen = NewPanel<EvilLeagueScreen>("EvilLeagueScreen", oGUI);
		oScreen.m_bFullScreen = true;
		GameObject oDisplay = oScreen.m_oPanelDisplayRoot;
		oScreen.m_oGameObjectSequence = new GameObject[] { NewHidden("Convocation", oDisplay), NewHidden("Contract", oDisplay), NewHidden("PointPaper", oDisplay) };
		oScreen.m_oBackGround = new GameObject[] { NewHidden("Background", oDisplay) };
		GameObject oPaper = oScreen.m_oGameObjectSequence[2];
		oScreen.m_oPointText = new TMPro.TextMeshProUGUI[(int)RulesType.NB_RULES];
		oScreen.m_oPointLabelText = new TMPro.TextMeshProUGUI[(int)RulesType.NB_RULES];
		for (int i = 0; i < (int)RulesType.NB_RULES; ++i)
		{
			oScreen.m_oPointLabelText[i] = NewChild<TMPro.TextMeshProUGUI>("PointLabel" + (RulesType)i, oPaper);
			oScreen.m_oPointText[i] = NewChild<TMPro.TextMeshProUGUI>("Point" + (RulesType)i, oPaper);
		}
		oScreen.m_oTotalPointLabelText = NewChild<TMPro.TextMeshProUGUI>("TotalLabel", oPaper);
		oScreen.m_oTotalPointText = NewChild<TMPro.TextMeshProUGUI>("Total", oPaper);
		oScreen.m_oMansionQualityPointLabelText = NewChild<TMPro.TextMeshProUGUI>("MansionQualityLabel", oPaper);
		oScreen.m_oGauge = NewWidgets(NewChild<Gauge>("MansionQuality", oPaper));
		oScreen.m_oGold = NewChild<CraftListGUI>("Gold", oPaper);
		if (oEvilLeagueManager.m_oIntroSignContract == null) oEvilLeagueManager.m_oIntroSignContract = oScreen;

		MansionQualityManager oMansionQualityManager = oRoot.GetComponentInChildren<MansionQualityManager>(true);
		oMansionQualityManager.m_oMansionLevel = new MansionQualityManager.MansionLevel[] { new MansionQualityManager.MansionLevel() };
	}

	/// <summary>
	/// GameEventManager's children, one a row, named after it (Awake matches them by name). What
	/// the events' names tell is set: the merchants' object and whether they come by phone, the
	/// spiders' count (SPIDER_SMALL, ObjectOnMapSpawnCreature's creature), the missions' monster
	/// chooser and their length of one day (the least GameEventSendMonster accepts). Costs,
	/// rewards, durations, hunter groups and illustrations are scene data the scripts do not
	/// give: they stay at their defaults.
	/// </summary>
	static void BuildGameEvents(GameObject oGameEventManager, ChooseMonsterPanel oChooseMonsterPanel)
	{
		foreach (EventEntry oEntry in s_oGameEvents)
		{
			GameEvent oEvent = (GameEvent)NewChild(oEntry.m_sName, oGameEventManager).AddComponent(oEntry.m_oType);
			// GameEventVillagersAttack and GameEventVirus require a GameEventMessage, which
			// AddComponent adds beside them; GameEventManager would map it to the same row, as a
			// second event that shows an empty box with no button (and, the villagers' row being
			// the special event, would take the place of every other event). The scene's event
			// objects hold their one event: the added one is removed.
			foreach (GameEvent oOther in oEvent.GetComponents<GameEvent>())
			{
				if (oOther != oEvent) UnityEngine.Object.DestroyImmediate(oOther);
			}
			oEvent.m_sTitleDisplayed = oEntry.m_eTitle;
			oEvent.m_bInDebugMenu = true; // chosen: the debug panel (J42) offers every event
			FieldInfo oDescription = oEntry.m_oType.GetField("m_sDescriptionDisplayed") ?? oEntry.m_oType.GetField("m_eDescriptionDisplayed");
			if (oDescription != null) oDescription.SetValue(oEvent, oEntry.m_eDescription);

			GameEventMarchand oMarchand = oEvent as GameEventMarchand;
			if (oMarchand != null)
			{
				oMarchand.m_bPhone = oEntry.m_sName.EndsWith("Phone");
				if (oEntry.m_sName.Contains("Food")) oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_FOOD;
				else if (oEntry.m_sName.Contains("Item")) oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_ITEM;
				else oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_MONSTER;
			}

			GameEventSendMonster oSendMonster = oEvent as GameEventSendMonster;
			if (oSendMonster != null)
			{
				oSendMonster.m_oMonsterChoosePanel = oChooseMonsterPanel;
				oSendMonster.m_fDurationDays = 1f;
			}

			GameEventGhost oGhost = oEvent as GameEventGhost;
			if (oGhost != null)
			{
				// The ghost's message asks for one of four things; the message played (a
				// sound) names the right one: the options, the messages and the right answers in
				// the same order, after the terms and sounds named so. What each answer costs and
				// what the ghost gives are scene data the scripts do not give (nothing).
				oGhost.m_sPlayGhostMessageDispalyed = LocalizeEnum.GAME_EVENT_GHOST_PLAY_AUDIO_CASETTE;
				oGhost.m_sGhostWrongAnswearDispalyed = LocalizeEnum.GAME_EVENT_GHOST_WRONG_ANSWEAR;
				oGhost.m_sGhostOptionsDispalyed = new LocalizeEnum[] { LocalizeEnum.GAME_EVENT_GHOST_GIVE_BONES, LocalizeEnum.GAME_EVENT_GHOST_GIVE_BRAIN, LocalizeEnum.GAME_EVENT_GHOST_GIVE_GOLD, LocalizeEnum.GAME_EVENT_GHOST_GIVE_WOOD };
				oGhost.m_oGhostMessages = new SoundName[] { SoundName.GHOST_BONES, SoundName.GHOST_BRAIN, SoundName.GHOST_GOLD };
				oGhost.m_sGhostRightAnswearDispalyed = new LocalizeEnum[] { LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BONES, LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BRAIN, LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_GOLD, 0 };
				oGhost.m_oAnswearCosts = new CraftList[] { new CraftList(), new CraftList(), new CraftList(), new CraftList() };
			}

			GameEventForestCreatureAttack oCreatureAttack = oEvent as GameEventForestCreatureAttack;
			if (oCreatureAttack != null)
			{
				oCreatureAttack.m_eCharacterType = CharacterType.SPIDER_SMALL;
				oCreatureAttack.m_iNbForestCreature = oEntry.m_sName.Contains("Two") ? 2 : 1;
			}
		}
	}

	/// <summary>
	/// The short alert texts (AlertTextManager: a pool of AlertTextGUI lines under its anchor) the
	/// events, the rules and the adverts show, unless the scene holds them already.
	/// </summary>
	static void BuildAlertTexts(GameObject oRoot, GameObject oGUI)
	{
		if (oRoot.GetComponentInChildren<AlertTextManager>(true) != null) return;
		AlertTextManager oAlertTextManager = NewChild<AlertTextManager>("AlertTextManager", oGUI);
		AlertTextGUI oAlertText = NewUIPrefab<AlertTextGUI>("AlertText");
		oAlertText.m_oText = oAlertText.gameObject.AddComponent<TMPro.TextMeshProUGUI>();
		oAlertTextManager.m_oPoolManager = NewPool("AlertTextPool", oAlertTextManager.gameObject, oAlertText.gameObject);
		oAlertTextManager.m_oAnchor = NewChild("Anchor", oAlertTextManager.gameObject);
	}

	/// <summary>
	/// The weather the events bring (WeatherManager: storm, lightning, blood moon) and the light
	/// of the day it tints (DayNightLight: its gradients and colours at the engine's defaults, the
	/// rain effect), unless the scene holds them; and the barrier a cut road shows at each road
	/// entry (a GUI object with its count down).
	/// </summary>
	static void BuildWeather(GameObject oRoot, GameObject oManagers, GameObject oGUI)
	{
		WeatherManager oWeatherManager = EnsureChild<WeatherManager>(oRoot, oManagers);
		if (oWeatherManager.m_oLightning == null) oWeatherManager.m_oLightning = NewHidden("Lightning", oWeatherManager.gameObject);
		DayNightLight oDayNightLight = EnsureChild<DayNightLight>(oRoot, oManagers);
		if (oDayNightLight.m_oDayGradient == null) oDayNightLight.m_oDayGradient = new Gradient();
		if (oDayNightLight.m_oNightGradient == null) oDayNightLight.m_oNightGradient = new Gradient();
		if (oDayNightLight.m_fRainFX == null) oDayNightLight.m_fRainFX = NewHidden("RainFX", oDayNightLight.gameObject);

		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		if (oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.ROAD_BLOCK] == null)
		{
			Transform oRoadBlock = NewPrefab<Transform>("RoadBlock");
			NewSprite(oRoadBlock.gameObject);
			NewWidgets(NewChild<CountDownGameTime>("CountDown", oRoadBlock.gameObject));
			oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.ROAD_BLOCK] = oRoadBlock.gameObject;
		}
	}

	/// <summary>
	/// The event message box (EventMessageBox: its texts, buttons, the pool of choice lines, the
	/// loot box roots in SpecificEventUI's order), hidden until an event button opens it, and the
	/// row of event buttons (EventMessageBoxManager, a pool of GameEventButton).
	/// </summary>
	static void BuildEventMessageBox(GameObject oGUI)
	{
		EventMessageBoxManager oManager = NewChild<EventMessageBoxManager>("EventMessageBoxManager", oGUI);

		EventMessageBox oBox = NewWidgets(NewUI<EventMessageBox>("EventMessageBox", oGUI));
		oBox.m_oCraftListGUI = NewChild<CraftListGUI>("CraftList", oBox.gameObject);
		EventChoiceItem oChoice = NewWidgets(NewUIPrefab<EventChoiceItem>("EventChoiceItem"));
		oChoice.gameObject.AddComponent<Object2DInputEvent>();
		oBox.m_oChoicePool = NewPool("ChoicePool", oBox.gameObject, oChoice.gameObject);
		oBox.m_oSpecicifvEventRoot = new GameObject[] { NewHidden("OneLootBox", oBox.gameObject), NewHidden("ThreeLootBox", oBox.gameObject) };
		oBox.gameObject.SetActive(false);
		oManager.m_oEventMessageBox = oBox;

		GameEventButton oButton = NewWidgets(NewUIPrefab<GameEventButton>("GameEventButton"));
		oButton.gameObject.AddComponent<Object2DInputEvent>();
		oManager.m_oMessageButtonPool = NewPool("MessageButtonPool", oManager.gameObject, oButton.gameObject);
	}

	/// <summary>
	/// The panel where the player picks the monster a mission event sends (its list of the
	/// monsters free on the map).
	/// </summary>
	static ChooseMonsterPanel BuildChooseMonsterPanel(GameObject oGUI)
	{
		ChooseMonsterPanel oPanel = NewPanel<ChooseMonsterPanel>("ChooseMonsterPanel", oGUI);
		oPanel.m_bFullScreen = true;
		oPanel.m_oMonsterChooser = NewMonsterGUIList<MonsterGUIListSelectForMission>("MonsterChooser", oPanel.m_oPanelDisplayRoot);
		oPanel.m_oMessageBoxPanel = NewPanel<InGamePanel>("MessageBoxPanel", oPanel.gameObject);
		return oPanel;
	}
}
