using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// One random event of the scene: the child of GameEventManager named after its GameEventsBase
	/// row, the GameEvent class that plays it, and the terms of its title and description where
	/// the localization names one after the event (LocalizeEnum 0 otherwise); for a hunter group,
	/// its members as its name tells them, each "TYPE [WEAPON [WEARABLE]]" (CharacterType,
	/// ObjectOnMapType).
	/// </summary>
	sealed class EventEntry
	{
		public string m_sName;
		public Type m_oType;
		public LocalizeEnum m_eTitle;
		public LocalizeEnum m_eDescription;
		public string[] m_oMembers;

		public EventEntry(string sName, Type oType, LocalizeEnum eTitle, LocalizeEnum eDescription, string[] oMembers)
		{
			m_sName = sName;
			m_oType = oType;
			m_eTitle = eTitle;
			m_eDescription = eDescription;
			m_oMembers = oMembers;
		}
	}

	static EventEntry Event(string sName, Type oType)
	{
		return new EventEntry(sName, oType, 0, 0, new string[0]);
	}

	static EventEntry Event(string sName, Type oType, LocalizeEnum eTitle, LocalizeEnum eDescription, params string[] oMembers)
	{
		return new EventEntry(sName, oType, eTitle, eDescription, oMembers);
	}

	/// <summary>
	/// The term named like the event's title with sSuffix in place of "TITLE" (the localization
	/// names an event's choices and results after its title: GAME_EVENT_HITMAN_TITLE,
	/// GAME_EVENT_HITMAN_CHOICE_1...).
	/// </summary>
	static LocalizeEnum Term(EventEntry oEntry, string sSuffix)
	{
		string sTitle = oEntry.m_eTitle.ToString();
		return (LocalizeEnum)Enum.Parse(typeof(LocalizeEnum), sTitle.Substring(0, sTitle.Length - "TITLE".Length) + sSuffix);
	}

	/// <summary>
	/// The events GameEventManager plays, one for each GameEventsBase row, in the table's order.
	/// The class is the one the name tells (the merchants, the rain, the road cut, the hunter
	/// groups...); where no class bears the name, the nearest by what the event does: the
	/// undertaker sells corpses (GameEventHearseSells), the vampire bar and the necromancer offer a
	/// trade that can come back later (GameEventBuy, as their "come later" terms say), the corpse
	/// burger buys from the player (GameEventSell), the hallucinogenic mushrooms boost the fights
	/// (GameEventBoostEXP), the comic-con and the goths bring victims carrying more loot
	/// (GameEventBonusLoot). A hunter group's members are the types its name tells (a number
	/// before a type, one otherwise; the villagers' attack and the armed villagers: a fork and a
	/// torch; the policeman: one of each kind; "PriestKill": the exorcist), each with the weapon
	/// or helmet named after it (a weapon named once for several goes to one, named after a lone
	/// type to each); a shield is left out: no equipment table has one.
	/// </summary>
	static readonly EventEntry[] s_oGameEvents = new EventEntry[]
	{
		Event("EventMarchandMonsterPhone", typeof(GameEventMarchand)),
		Event("EventMarchandItemPhone", typeof(GameEventMarchand)),
		Event("EventMarchandFoodPhone", typeof(GameEventMarchand)),
		Event("EventHunterGroupVillager", typeof(GameEventVillagersAttack), 0, 0, "VILLAGER_FORK", "VILLAGER_FLAME"),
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
		Event("EventVillainWeak", typeof(GameEventAttackVillainWeak), LocalizeEnum.GAME_EVENT_VILLAIN_1_TITLE, LocalizeEnum.GAME_EVENT_VILLAIN_1_DESC_1),
		Event("EventRainHard", typeof(GameEventRain), LocalizeEnum.GAME_EVENT_RAIN_HARD_TITLE, 0),
		Event("EventCutRoadHard", typeof(GameEventRoadCut), LocalizeEnum.GAME_EVENT_ROAD_BLOCK_TITLE, LocalizeEnum.GAME_EVENT_ROAD_BLOCK_DESC),
		Event("EventOneSpider", typeof(GameEventForestCreatureAttack)),
		Event("EventTwoSpiders", typeof(GameEventForestCreatureAttack)),
		Event("EventHunterGroup1VillagerUnarmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_1_VILLAGER_UNARMED_TITLE, 0, "VILLAGER"),
		Event("EventHunterGroup2VillagerUnarmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_VILLAGER_UNARMED_TITLE, 0, "VILLAGER", "VILLAGER"),
		Event("EventHunterGroup2RedNeck", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_TITLE, 0, "REDNECK", "REDNECK"),
		Event("EventHunterGroup2Survivor", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_TITLE, 0, "SURVIVOR", "SURVIVOR"),
		Event("EventHunterGroupGinny", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_GINNY_TITLE, 0, "GINNY"),
		Event("EventHunterGroup2VillagerArmed", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_VILLAGER_ARMED_TITLE, 0, "VILLAGER_FORK", "VILLAGER_FLAME"),
		Event("EventHunterGroupVanHelsingPriestKill", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_VANHELSING_PRIESTKILL_TITLE, 0, "VAN_HELSING", "EXORCIST_PRIEST"),
		Event("EventHunterGroupPoliceman", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_POLICEMAN_TITLE, 0, "POLICEMAN_BATON", "POLICEMAN_GUN"),
		Event("EventHunterGroup2Survivor1Golf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_1GOLF_TITLE, 0, "SURVIVOR GOLF_CLUB", "SURVIVOR"),
		Event("EventHunterGroup1Templar", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_1_TEMPLAR_TITLE, 0, "TEMPLAR"),
		Event("EventHunterGroup3RedNeckProtect", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_PROTECT_TITLE, 0, "REDNECK", "REDNECK", "REDNECK"),
		Event("EventHunterGroup2RedNeckBat", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_TITLE, 0, "REDNECK BASEBALL_BAT", "REDNECK BASEBALL_BAT"),
		Event("EventHunterGroupGinnySurvivorRedneck", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_GINNY_SURVIVOR_REDNECK_TITLE, 0, "GINNY", "SURVIVOR", "REDNECK"),
		Event("EventHunterGroup2RedNeckBatProtect", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_PROTECT_TITLE, 0, "REDNECK BASEBALL_BAT", "REDNECK BASEBALL_BAT"),
		Event("EventHunterGroup2Templar1Shield", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_1SHIELD_TITLE, 0, "TEMPLAR", "TEMPLAR"),
		Event("EventHunterGroup2TemplarNoShield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1PRIEST_TITLE, 0, "TEMPLAR", "TEMPLAR", "PRIEST"),
		Event("EventHunterGroup3SurvivorGolf2Bat1Helmet", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_SURVIVOR_GOLF_2BAT_1HELMET_TITLE, 0, "SURVIVOR GOLF_CLUB HEAD_HELMET", "SURVIVOR BASEBALL_BAT", "SURVIVOR BASEBALL_BAT"),
		Event("EventHunterGroupLaurie", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_LAURIE_TITLE, 0, "LAURIE"),
		Event("EventHunterGroup3RedNeckShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_SHOTGUN_TITLE, 0, "REDNECK SHOTGUN", "REDNECK SHOTGUN", "REDNECK SHOTGUN"),
		Event("EventHunterGroupLaurieSurvivorGun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_LAURIE_SURVIVOR_GUN_TITLE, 0, "LAURIE", "SURVIVOR GUN"),
		Event("EventHunterGroup2TemplarNoShield1Shield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1SHIELD_1PRIEST_TITLE, 0, "TEMPLAR", "TEMPLAR", "TEMPLAR", "PRIEST"),
		Event("EventHunterGroup4Survivor2batDiskGolf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_4_SURVIVOR_2BAT_DISK_GOLF_TITLE, 0, "SURVIVOR BASEBALL_BAT", "SURVIVOR BASEBALL_BAT", "SURVIVOR DISK", "SURVIVOR GOLF_CLUB"),
		Event("EventHunterGroup3RedNeckDynamit", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_REDNECK_DYNAMIT_TITLE, 0, "REDNECK DYNAMITE", "REDNECK DYNAMITE", "REDNECK DYNAMITE"),
		Event("EventHunterGroupAsh", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_ASH_TITLE, 0, "ASH"),
		Event("EventHunterGroup5Survivor2ShotgunBatGolf", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2SHOTGUN_BAT_GOLF_TITLE, 0, "SURVIVOR SHOTGUN", "SURVIVOR SHOTGUN", "SURVIVOR BASEBALL_BAT", "SURVIVOR GOLF_CLUB", "SURVIVOR"),
		Event("EventHunterGroup3TemplarShield1Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_1PRIEST_TITLE, 0, "TEMPLAR", "TEMPLAR", "TEMPLAR", "PRIEST"),
		Event("EventHunterGroup3TemplarShield2Priest", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_2PRIEST_TITLE, 0, "TEMPLAR", "TEMPLAR", "TEMPLAR", "PRIEST", "PRIEST"),
		Event("EventHunterGroup5SurvivorBatDiskGolfHandHlementShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_BAT_DISK_GOLF_HAND_HLEMENT_SHOTGUN_TITLE, 0, "SURVIVOR BASEBALL_BAT HEAD_HELMET", "SURVIVOR DISK", "SURVIVOR GOLF_CLUB", "SURVIVOR KNIFE_HAND", "SURVIVOR SHOTGUN"),
		Event("EventHunter5GroupSurvivor2Bat3Shotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2BAT_3SHOTGUN_TITLE, 0, "SURVIVOR BASEBALL_BAT", "SURVIVOR BASEBALL_BAT", "SURVIVOR SHOTGUN", "SURVIVOR SHOTGUN", "SURVIVOR SHOTGUN"),
		Event("EventHunterGroupAsh2SurvivorKnifeShotgun", typeof(GameEventHunterGroup), LocalizeEnum.GAME_EVENT_HUNTER_GROUP_ASH_2_SURVIVOR_KNIFE_SHOTGUN_TITLE, 0, "ASH", "SURVIVOR KNIFE", "SURVIVOR SHOTGUN"),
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
			// The town's suspicion tiers (chosen; the code needs two at least, MaxSuspicionAttack
			// reads the one before the last): below 0 half as many victims more (1.5), up to
			// half the maximum as many (1), above it half as many (0.5), and the villagers'
			// attack (GameEventVillagersAttack) is possible.
			float[] oThresholds = { 0f, oSuspicionManager.m_fMaxSuspicion / 2f, oSuspicionManager.m_fMaxSuspicion };
			float[] oMultipliers = { 1.5f, 1f, 0.5f };
			oSuspicionManager.m_oSuspicionBonusMalus = new SuspicionManager.SuspicionBonusMalus[oThresholds.Length];
			for (int i = 0; i < oThresholds.Length; ++i)
			{
				oSuspicionManager.m_oSuspicionBonusMalus[i] = new SuspicionManager.SuspicionBonusMalus { m_fTopThreshold = oThresholds[i], m_iBonusMalusNbVictims = oMultipliers[i] };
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
		BuildTutorial(oGUI);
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

	/// <summary>
	/// The tutorial (J36, TutorialPanel): its cinematic (CinematicClick), hidden until shown, one
	/// page a chapter of the tutorial's texts (the terms INTRO_n_..._TITLE; no art), each with its
	/// next button (a CinematicButton that turns the page, or on the last page ends the tutorial);
	/// and the interface's button that opens it (ShowTutorial), under the map editor's switch
	/// (chosen).
	/// </summary>
	static void BuildTutorial(GameObject oGUI)
	{
		TutorialPanel oTutorialPanel = NewChild<TutorialPanel>("TutorialPanel", oGUI);
		CinematicClick oCinematicClick = NewChild<CinematicClick>("Cinematic", oTutorialPanel.gameObject);
		oCinematicClick.gameObject.SetActive(false);
		// In the chapters' order (the enum's values are hashes).
		LocalizeEnum[] oChapters = Terms(@"^INTRO_\d+_[A-Z]+_TITLE$");
		Array.Sort(oChapters, (eA, eB) => string.CompareOrdinal(eA.ToString(), eB.ToString()));
		oCinematicClick.m_oCinematicStage = new CinematicStage[oChapters.Length];
		for (int i = 0; i < oChapters.Length; ++i)
		{
			GameObject oPage = NewChild(oChapters[i].ToString(), oCinematicClick.gameObject);
			CinematicButton oNext = NewWidgets(NewChild<CinematicButton>("NextButton", oPage));
			oNext.m_oCinematicClick = oCinematicClick;
			oNext.m_eCinematicButtonType = CinematicButton.CinematicButtonType.NEXT_PAGE_AND_END;
			CallOnTap(oNext.gameObject.AddComponent<Object2DInputEvent>(), oNext, "OnClick");
			oCinematicClick.m_oCinematicStage[i] = new CinematicStage { m_oPageObjects = new GameObject[] { oPage } };
		}
		oTutorialPanel.m_oCinematicClick = oCinematicClick;

		Object2DInputEvent oTutorialInput = CallOnTap(NewChild<Object2DInputEvent>("TutorialButton", oGUI), oTutorialPanel, "ShowTutorial");
		oTutorialInput.transform.localPosition = new Vector3(Screen.width / 2f - F_BUILD_BUTTON_STEP, Screen.height / 2f - 2f * F_BUILD_BUTTON_STEP, 0f);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The demo's end (J37): DemoTime, active in the demo builds only (SwitchVersion's
	/// m_oDemoTime: inactive here, the full game), which shows the end screen (FinalScreen: the
	/// name and e-mail the player leaves) once its time is up, unless the demo video plays (its
	/// panel, given in BuildTools). Its duration is a build setting the scripts do not give (0).
	/// </summary>
	static void BuildDemoEnd(GameObject oRoot, GameObject oGUI)
	{
		DemoTime oDemoTime = NewChild<DemoTime>("DemoTime", oGUI);
		oDemoTime.gameObject.SetActive(false);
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
	/// spiders' count (SPIDER_SMALL, ObjectOnMapSpawnCreature's creature), the hunter groups'
	/// members, the missions' monster chooser; then the values each event's Happen and message
	/// need (SetEventValues). Illustrations are art: none.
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
			// Every event that lasts some days lasts one (chosen; one day is the least
			// GameEventSendMonster's missions accept).
			FieldInfo oDays = oEntry.m_oType.GetField("m_fDurationDays");
			if (oDays != null) oDays.SetValue(oEvent, 1f);

			GameEventMarchand oMarchand = oEvent as GameEventMarchand;
			if (oMarchand != null)
			{
				oMarchand.m_bPhone = oEntry.m_sName.EndsWith("Phone");
				if (oEntry.m_sName.Contains("Food")) oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_FOOD;
				else if (oEntry.m_sName.Contains("Item")) oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_ITEM;
				else oMarchand.m_oMarchandObjectOnMapType = ObjectOnMapType.MARCHAND_MONSTER;
			}

			GameEventSendMonster oSendMonster = oEvent as GameEventSendMonster;
			if (oSendMonster != null) oSendMonster.m_oMonsterChoosePanel = oChooseMonsterPanel;

			GameEventForestCreatureAttack oCreatureAttack = oEvent as GameEventForestCreatureAttack;
			if (oCreatureAttack != null)
			{
				oCreatureAttack.m_eCharacterType = CharacterType.SPIDER_SMALL;
				oCreatureAttack.m_iNbForestCreature = oEntry.m_sName.Contains("Two") ? 2 : 1;
			}

			GameEventHunterGroup oHunters = oEvent as GameEventHunterGroup;
			if (oHunters != null)
			{
				// The group's members, one GameEventGroupCharacterPos child each (Happen gathers
				// them), a cell apart, on their way to attack the team's monsters; the ones that
				// protect ("Protect") defend their group too.
				AttackerAI.Behave eBehave = AttackerAI.Behave.ATTACKING_CONTROLLED_MONSTER | (oEntry.m_sName.Contains("Protect") ? AttackerAI.Behave.DEFEND_GROUP : 0);
				oHunters.m_oCharacterGroup = new CharacterGroup();
				oHunters.m_oCharacterTypeList = new CharacterType[oEntry.m_oMembers.Length];
				for (int i = 0; i < oEntry.m_oMembers.Length; ++i)
				{
					string[] oMember = oEntry.m_oMembers[i].Split(' ');
					GameEventGroupCharacterPos oPos = NewChild<GameEventGroupCharacterPos>("Member" + i, oEvent.gameObject);
					oPos.transform.localPosition = new Vector3(0f, i * F_CELL_SIZE, 0f);
					oPos.m_oArriving = new CharacterArriving();
					oPos.m_oArriving.m_oCharacterType = oHunters.m_oCharacterTypeList[i] = (CharacterType)Enum.Parse(typeof(CharacterType), oMember[0]);
					if (oMember.Length > 1) oPos.m_oArriving.m_oWeapon = (ObjectOnMapType)Enum.Parse(typeof(ObjectOnMapType), oMember[1]);
					if (oMember.Length > 2) oPos.m_oArriving.m_oWearable = (ObjectOnMapType)Enum.Parse(typeof(ObjectOnMapType), oMember[2]);
					oPos.m_oArriving.m_oAttackerBehave = eBehave;
				}
			}

			SetEventValues(oEvent, oEntry);
		}
	}

	/// <summary>
	/// The values (chosen) each kind of event needs to happen and to show its message: its
	/// choices' and results' terms (named after its title), prices and rewards in gold or in
	/// goods its name tells, the thresholds its missions are judged by (a strength of 2, a mind
	/// of 1, a walking speed of 70, where the monsters' rows give 0 to 3 and 50 to 90), a bleed
	/// of 5% of life a second for 10 seconds on failure, and the attackers its refusals bring.
	/// Lengths of days are one day (BuildGameEvents); the rain, the road cut and the virus keep
	/// their classes' lengths; the walk-in merchants arrive at once (a delay of 0).
	/// </summary>
	static void SetEventValues(GameEvent oEvent, EventEntry oEntry)
	{
		GameEventBuy oBuy = oEvent as GameEventBuy;
		if (oBuy != null)
		{
			// The vampire bar sells blood, the necromancer bones: 10 for 50 gold, now or, for 10
			// gold more, a day later.
			CraftList oGoods = new CraftList(oEntry.m_sName.Contains("Vampire") ? ObjectOnMapType.FOOD_BLOOD : ObjectOnMapType.FOOD_BONE, 10);
			oBuy.m_oChoiceBuyList = new List<GameEventBuy.BuyChoice>
			{
				new GameEventBuy.BuyChoice { m_oChoiceTitle = Term(oEntry, "CHOICE_1"), m_oChoiceResult = Term(oEntry, "DONE"), m_oCost = new CraftList(ObjectOnMapType.GOLD, 50), m_oProduce = oGoods },
				new GameEventBuy.BuyChoice { m_oChoiceTitle = Term(oEntry, "LATER"), m_oChoiceResult = Term(oEntry, "DONE"), m_oCost = new CraftList(ObjectOnMapType.GOLD, 50), m_oProduce = oGoods, m_oOfferLaterTimeInDays = 1f,
					m_oTitleOfferLaterComeBack = Term(oEntry, "CAME_LATER"), m_oTitleOfferLaterComeBackOk = Term(oEntry, "LATER_OK"), m_oOfferLaterCost = new CraftList(ObjectOnMapType.GOLD, 10) },
			};
		}

		GameEventHearseSells oHearse = oEvent as GameEventHearseSells;
		if (oHearse != null)
		{
			// The undertaker's hearse brings 5 corpses for 50 gold.
			oHearse.m_oChoiceBuyList = new List<GameEventHearseSells.BuyChoiceHearse>
			{
				new GameEventHearseSells.BuyChoiceHearse { m_oChoiceTitle = Term(oEntry, "CHOICE_1"), m_oChoiceDoneDesc = Term(oEntry, "CHOOSEN"), m_iNbRottenCorpse = 5, m_oCost = new CraftList(ObjectOnMapType.GOLD, 50) },
			};
		}

		GameEventSell oSell = oEvent as GameEventSell;
		if (oSell != null)
		{
			// The corpse burger buys a victim's body for 20 gold.
			oSell.m_oChoiceSellList = new List<GameEventSell.SellChoice>
			{
				new GameEventSell.SellChoice { m_oCost = new CraftList(ObjectOnMapType.BODY_PART_VICTIM, 1), m_oProduce = new CraftList(ObjectOnMapType.GOLD, 20) },
			};
		}

		GameEventSuspicion oSuspicion = oEvent as GameEventSuspicion;
		if (oSuspicion != null)
		{
			// The hitman and the hacker lower the suspicion by 100 for 100 gold, or 200 for 200.
			oSuspicion.m_oChoiceBuyList = new List<GameEventSuspicion.BuyChoiceHearse>();
			for (int i = 1; i <= 2; ++i)
			{
				oSuspicion.m_oChoiceBuyList.Add(new GameEventSuspicion.BuyChoiceHearse { m_oChoiceTitle = Term(oEntry, "CHOICE_" + i), m_oChoiceDoneDesc = Term(oEntry, "DONE"), m_iNbSuspicion = -100 * i, m_oCost = new CraftList(ObjectOnMapType.GOLD, 100 * i) });
			}
		}

		GameEventBonusLoot oBonusLoot = oEvent as GameEventBonusLoot;
		if (oBonusLoot != null)
		{
			// The comic-con's geeks and the goths (generic victims) carry 10 gold more.
			oBonusLoot.m_oLootBonusList = new GameEventBonusLoot.LootBonus { m_eVictimcat = oEntry.m_sName.Contains("Comic") ? VictimCategory.GEEK : VictimCategory.GENERIC, m_oLootBonus = new CraftList(ObjectOnMapType.GOLD, 10) };
		}

		GameEventSales oSales = oEvent as GameEventSales;
		if (oSales != null) oSales.m_fItemsDiscountPurcentage = -0.5f;

		GameEventBoostEXP oBoost = oEvent as GameEventBoostEXP;
		if (oBoost != null)
		{
			// The mushrooms and the blood moon: half as much fight experience more for a day.
			oBoost.m_fDurationHours = 24f;
			oBoost.m_fBattleExpMultiplier = 0.5f;
		}

		GameEventTreeMonstersAwake oTrees = oEvent as GameEventTreeMonstersAwake;
		if (oTrees != null) oTrees.m_iNumberOfMonstersAwaken = 2;

		GameEventGhost oGhost = oEvent as GameEventGhost;
		if (oGhost != null)
		{
			// The ghost's message asks for one of four things; the message played (a sound) names
			// the right one: the options, the messages and the right answers in the same order,
			// after the terms and sounds named so. Each answer gives 5 of its thing (50 gold); the
			// right one brings 100 gold.
			oGhost.m_sPlayGhostMessageDispalyed = LocalizeEnum.GAME_EVENT_GHOST_PLAY_AUDIO_CASETTE;
			oGhost.m_sGhostWrongAnswearDispalyed = LocalizeEnum.GAME_EVENT_GHOST_WRONG_ANSWEAR;
			oGhost.m_sGhostOptionsDispalyed = new LocalizeEnum[] { LocalizeEnum.GAME_EVENT_GHOST_GIVE_BONES, LocalizeEnum.GAME_EVENT_GHOST_GIVE_BRAIN, LocalizeEnum.GAME_EVENT_GHOST_GIVE_GOLD, LocalizeEnum.GAME_EVENT_GHOST_GIVE_WOOD };
			oGhost.m_oGhostMessages = new SoundName[] { SoundName.GHOST_BONES, SoundName.GHOST_BRAIN, SoundName.GHOST_GOLD };
			oGhost.m_sGhostRightAnswearDispalyed = new LocalizeEnum[] { LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BONES, LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BRAIN, LocalizeEnum.GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_GOLD, 0 };
			oGhost.m_oAnswearCosts = new CraftList[] { new CraftList(ObjectOnMapType.FOOD_BONE, 5), new CraftList(ObjectOnMapType.FOOD_BRAIN, 5), new CraftList(ObjectOnMapType.GOLD, 50), new CraftList(ObjectOnMapType.WOOD_NORMAL, 5) };
			oGhost.m_oReward = new CraftList(ObjectOnMapType.GOLD, 100);
		}

		GameEventLootBox oLootBox = oEvent as GameEventLootBox;
		if (oLootBox != null)
		{
			// One box for 10 gold or three for 30 (the event box shows one or three), each a
			// common win (20 gold) or a common item: the wearable table has no rare item, so no
			// box draws one (every fourth would).
			oLootBox.m_sBuyDisplayed = LocalizeEnum.GAME_EVENT_LOOT_BOX_BUY;
			oLootBox.m_oChoiceLootBoxBuyList = new List<GameEventLootBox.BuyLootBoxChoice>
			{
				new GameEventLootBox.BuyLootBoxChoice { m_oChoiceTitle = LocalizeEnum.GAME_EVENT_LOOT_BOX_BUY, m_oTitleWhenOpen = LocalizeEnum.GAME_EVENT_LOOT_BOX_OPEN, m_oCost = new CraftList(ObjectOnMapType.GOLD, 10), m_iNbBox = 1 },
				new GameEventLootBox.BuyLootBoxChoice { m_oChoiceTitle = LocalizeEnum.GAME_EVENT_LOOT_BOX_BUY, m_oTitleWhenOpen = LocalizeEnum.GAME_EVENT_LOOT_BOX_OPEN, m_oCost = new CraftList(ObjectOnMapType.GOLD, 30), m_iNbBox = 3 },
			};
			oLootBox.m_iRareItemGuarenteeEveryNbBox = 4;
			oLootBox.m_fProbaCommonCraftListWin = oLootBox.m_fProbaCommonObjectWin = 1f;
			oLootBox.m_oCommonWin = new CraftList[] { new CraftList(ObjectOnMapType.GOLD, 20) };
		}

		GameEventCoffin oCoffin = oEvent as GameEventCoffin;
		if (oCoffin != null)
		{
			// The coffin costs 50 gold; empty, it holds 100.
			oCoffin.m_sChoiceAccept = Term(oEntry, "ACCEPT");
			oCoffin.m_sChoiceRefuse = Term(oEntry, "REFUSE");
			oCoffin.m_sChoiceAcceptResult = Term(oEntry, "WRONG_ADRESS");
			oCoffin.m_sChoiceAcceptCofinEmptyResult = Term(oEntry, "EMPTY");
			oCoffin.m_sChoiceRefuseResult = Term(oEntry, "REFUSE_ANSWER");
			oCoffin.m_oAcceptPaquetCost = new CraftList(ObjectOnMapType.GOLD, 50);
			oCoffin.m_oResourceGivenWhenNoWampire = new CraftList(ObjectOnMapType.GOLD, 100);
		}

		GameEventChest oChest = oEvent as GameEventChest;
		if (oChest != null)
		{
			// Left shut, the chest's two rats come out and attack.
			oChest.m_sOpenChest = Term(oEntry, "OPEN");
			oChest.m_sCloseChest = Term(oEntry, "DON_T_OPEN");
			oChest.m_sOpenRats = Term(oEntry, "RAT");
			oChest.m_sOpenObjetGifts = Term(oEntry, "OBJECT");
			oChest.m_sClose = Term(oEntry, "ATTACK");
			oChest.m_oGroupAttacking = NewAttackers(CharacterType.RAT_COMMON, AttackerAI.Behave.ATTACKING_CONTROLLED_MONSTER);
		}

		GameEventAttackVillainWeak oVillain = oEvent as GameEventAttackVillainWeak;
		if (oVillain != null)
		{
			// The rival villain asks 100, 200 then 300 gold; refused, two of its skeletons attack
			// a day later.
			oVillain.m_oCost1 = new CraftList(ObjectOnMapType.GOLD, 100);
			oVillain.m_oCost2 = new CraftList(ObjectOnMapType.GOLD, 200);
			oVillain.m_oCost3 = new CraftList(ObjectOnMapType.GOLD, 300);
			oVillain.m_fDayBeforeAttack = 1f;
			oVillain.m_oGroupAttacking = NewAttackers(CharacterType.SKELETON, AttackerAI.Behave.ENNEMY_MONSTER_ATTACKING);
		}

		GameEventColonelSkeletonEasy oEasy = oEvent as GameEventColonelSkeletonEasy;
		if (oEasy != null)
		{
			oEasy.m_eSuccessTextDisplayed = Term(oEntry, "MISSION_SUCCESS");
			oEasy.m_fStrengthAddReward = 1f;
		}

		GameEventColonelSkeletonHard oHard = oEvent as GameEventColonelSkeletonHard;
		if (oHard != null)
		{
			// Three rewards to choose from: 100 gold, 20 wood or 20 stones.
			oHard.m_eSuccessTextDisplayed = Term(oEntry, "SUCESS");
			oHard.m_eFailureTextDisplayed = Term(oEntry, "FAILURE");
			oHard.m_eRewardDescription1 = Term(oEntry, "REWARD1");
			oHard.m_eRewardDescription2 = Term(oEntry, "REWARD2");
			oHard.m_eRewardDescription3 = Term(oEntry, "REWARD3");
			oHard.m_oRewardPool1 = new CraftList[] { new CraftList(ObjectOnMapType.GOLD, 100) };
			oHard.m_oRewardPool2 = new CraftList[] { new CraftList(ObjectOnMapType.WOOD_NORMAL, 20) };
			oHard.m_oRewardPool3 = new CraftList[] { new CraftList(ObjectOnMapType.STONE, 20) };
			oHard.m_fMinimumMonsterStrengthToSucceed = 2;
			oHard.m_fDurationBleedIfFail = 10f;
			oHard.m_fDamagePerHitIfFail = 0.05f;
		}

		GameEventTombRider oTombRider = oEvent as GameEventTombRider;
		if (oTombRider != null)
		{
			oTombRider.m_eSuccessTextDisplayed = Term(oEntry, "SUCCESS");
			oTombRider.m_eRewardDescription = Term(oEntry, "REWARD");
			oTombRider.m_eFailureTrapAvoidedText = Term(oEntry, "FAILURE_AVOIDED");
			oTombRider.m_eFailureTrapUnavoidedText = Term(oEntry, "FAILURE_UNAVOIDED");
			oTombRider.m_oRewardPool = new CraftList[] { new CraftList(ObjectOnMapType.GOLD, 100) };
			oTombRider.m_fMinimumMonsterMindToSucceed = 1;
			oTombRider.m_fMinimumMonsterWalkingSpeedToAvoidTrap = 70f;
			oTombRider.m_fDurationBleedIfFail = 10f;
			oTombRider.m_fDamagePerHitIfFail = 0.05f;
		}

		GameEventVillageParty oParty = oEvent as GameEventVillageParty;
		if (oParty != null)
		{
			// A monster too weak for the party is found out: behind a Venetian mask it is beaten (a
			// bleed), without one the village's suspicion rises (as by an escape, 50).
			oParty.m_eSuccessTextDisplayed = Term(oEntry, "SUCCESS");
			oParty.m_eRewardDescription = Term(oEntry, "REWARD");
			oParty.m_eFailureSuspicionAvoidedText = Term(oEntry, "SUCCES_DISGUISE");
			oParty.m_eFailureSuspicionUnavoidedText = Term(oEntry, "FAILURE_UNAVOIDED");
			oParty.m_oRewardPool = new CraftList[] { new CraftList(ObjectOnMapType.GOLD, 100) };
			oParty.m_fMinimumMonsterStrengthToSucceed = 2;
			oParty.m_fObjectInPossesionToAvoidSuspicion = ObjectOnMapType.HEAD_MASK_VENECIAN;
			oParty.m_iSuspicionChange = 50;
			oParty.m_fDurationBleedIfFail = 10f;
			oParty.m_fDamagePerHitIfFail = 0.05f;
		}
	}

	/// <summary>
	/// A group of two eType arriving by the road with the behaviour eBehave.
	/// </summary>
	static CharacterGroup NewAttackers(CharacterType eType, AttackerAI.Behave eBehave)
	{
		CharacterGroup oGroup = new CharacterGroup();
		for (int i = 0; i < 2; ++i)
		{
			oGroup.m_oCharacterArriving.Add(new CharacterArriving { m_oCharacterType = eType, m_oAttackerBehave = eBehave, m_vPositionInGroup = new Vector3(0f, i * F_CELL_SIZE, 0f) });
		}
		return oGroup;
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
		oBox.m_oSpecicifvEventRoot = new GameObject[] { NewLootBoxes(oBox, "OneLootBox", 1), NewLootBoxes(oBox, "ThreeLootBox", 3) };
		oBox.gameObject.SetActive(false);
		oManager.m_oEventMessageBox = oBox;

		GameEventButton oButton = NewWidgets(NewUIPrefab<GameEventButton>("GameEventButton"));
		oButton.gameObject.AddComponent<Object2DInputEvent>();
		oManager.m_oMessageButtonPool = NewPool("MessageButtonPool", oManager.gameObject, oButton.gameObject);
	}

	/// <summary>
	/// A loot box root of the event box, hidden: iNb boxes (LootBoxUI) 150 px apart, each with its
	/// shaking part, its opening effect, its contents' list and the tap zone (100 x 100 px) that
	/// opens it; the box's OK button is the one they show once all are open.
	/// </summary>
	static GameObject NewLootBoxes(EventMessageBox oBox, string sName, int iNb)
	{
		GameObject oRoot = NewHidden(sName, oBox.gameObject);
		LootBoxUI[] oLootBoxes = new LootBoxUI[iNb];
		for (int i = 0; i < iNb; ++i)
		{
			oLootBoxes[i] = NewUI<LootBoxUI>("LootBox" + i, oRoot);
			oLootBoxes[i].transform.localPosition = new Vector3((i - (iNb - 1) / 2f) * 150f, 0f, 0f);
			oLootBoxes[i].m_oFinishedOKButton = oBox.m_oOkButton;
			oLootBoxes[i].m_oOtherBox = oLootBoxes;
			oLootBoxes[i].m_oCraftGUI = NewChild<CraftListGUI>("Contents", oLootBoxes[i].gameObject);
			Object2DInputEvent oInput = CallOnTap(NewWidgets(oLootBoxes[i]).gameObject.AddComponent<Object2DInputEvent>(), oLootBoxes[i], "OnClick");
			oInput.m_fWidth = oInput.m_fHeight = 100f;
		}
		return oRoot;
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
