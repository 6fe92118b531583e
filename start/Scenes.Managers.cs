using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The scene managers that hold no reference the scene must set, each on its own object under
	/// "Managers": the game clock and rules, the player's data and inventory, tasks and research,
	/// the ground's managers, and the Singleton&lt;&gt; managers that MapSaveLoad.Save/Load and the
	/// in-game code reach.
	/// </summary>
	static readonly Type[] s_oPlainManagers = new Type[]
	{
		typeof(SwitchVersion), typeof(GameMaster), typeof(DayNight), typeof(PlayerData), typeof(Inventory), typeof(TaskManager),
		typeof(ResearchManager), typeof(RoomManager), typeof(DynamicHelp), typeof(RockManager), typeof(TreeManager),
		typeof(MushRoomManager), typeof(PathFindManager), typeof(CleanBloodManager),
		typeof(StorageManager), typeof(BodyPartManager), typeof(KillManager),
		typeof(AdvertisingManager), typeof(CharacterAIGroup), typeof(SpawnGroupManager), typeof(GameEventManager),
		typeof(TeamSlotManager), typeof(RankManager), typeof(RulesManager), typeof(CryptManager),
		typeof(AchievementManager), typeof(CharacterDisplayManager), typeof(DifficultyManager), typeof(SandboxManager),
		typeof(EnergyManager), typeof(CharacterConfigurator), typeof(FoodManager), typeof(KSExtra), typeof(ShopManager),
		typeof(Shortcut), typeof(BasicPanelManager), typeof(ColorManager), typeof(GameUserAlert), typeof(MoodManager),
		typeof(HeatManager), typeof(ChangeHierarchi), typeof(MansionQualityManager), typeof(EquipementManager),
		typeof(CharacterTraitsManager), typeof(CraftManager), typeof(PlayerInfo), typeof(InfoManager), typeof(FirstUpdate), typeof(DebugManager), typeof(FXSystem), typeof(ProfilerManager), typeof(VisibilityCalculator),
	};

	/// <summary>
	/// The task queues, one of each kind (TaskManager hands them the tasks; the save writes each).
	/// </summary>
	static readonly Type[] s_oToDoManagers = new Type[]
	{
		typeof(ToDoCarryToStorage), typeof(ToDoChopWood), typeof(ToDoCleanBlood), typeof(ToDoCraftBench),
		typeof(ToDoCraftBenchAdvanced), typeof(ToDoCraftBuild), typeof(ToDoCraftFoundry), typeof(ToDoCraftInvocation),
		typeof(ToDoCraftKitchen), typeof(ToDoCraftPotion), typeof(ToDoCraftPress), typeof(ToDoCraftPressDesk),
		typeof(ToDoCraftResearchBenchAdvanced), typeof(ToDoCraftResearchBenchBasic), typeof(ToDoCraftResearchPointsAdvanced),
		typeof(ToDoCraftResearchPointsBasic), typeof(ToDoCraftSmokeHouse), typeof(ToDoCraftSpam), typeof(ToDoDigStone),
		typeof(ToDoDistributeNewspaper), typeof(ToDoDoctor), typeof(ToDoExtinguishFire), typeof(ToDoPick),
		typeof(ToDoPowerWalk), typeof(ToDoProcessCorps), typeof(ToDoRefill), typeof(ToDoRepair), typeof(ToDoResearch),
		typeof(ToDoTraining),
	};

	// ---------------------------------------------------------------------------------------------
	static void BuildManagers(GameObject oRoot)
	{
		GameObject oManagers = NewChild("Managers", oRoot);
		foreach (Type oType in s_oPlainManagers)
		{
			NewChild(oType.Name, oManagers).AddComponent(oType);
		}

		// The effects, a blank particle system an id: the data's ids 0-57, then FXSystem's named ones.
		FXSystem oFXSystem = oManagers.GetComponentInChildren<FXSystem>(true);
		oFXSystem.m_oFXPrefabList = new GameObject[(int)FXSystem.FX_TYPE.e_FX_ATTACK_JUMP_TAKE_OFF + 1];
		for (int i = 0; i < oFXSystem.m_oFXPrefabList.Length; ++i)
		{
			oFXSystem.m_oFXPrefabList[i] = NewPrefab<ParticleSystem>("FX " + i).gameObject;
		}

		// One icon a research, in the table's order (no art: empty).
		oManagers.GetComponentInChildren<ResearchManager>(true).m_oIconList = new Sprite[ResearchDataBase.Instance.Rows.Count];

		// The map views (evilness, prestige, energy, light), drawn in the grid's tile layers.
		GridMap oGridMap = oRoot.GetComponentInChildren<GridMap>(true);
		MapDisplayManager oMapDisplayManager = NewChild<MapDisplayManager>("MapDisplayManager", oManagers);
		oMapDisplayManager.m_oEvilnessMapDisplay = NewChild<EvilnessMapDisplay>("EvilnessMapDisplay", oMapDisplayManager.gameObject);
		oMapDisplayManager.m_oEvilnessMapDisplay.m_oAutoTileMapColor = oGridMap.m_oAutoTileMapColorEvil;
		oMapDisplayManager.m_oEvilnessMapDisplay.m_oTextEvilness = NewChild<TMPro.TextMeshProUGUI>("TextEvilness", oMapDisplayManager.m_oEvilnessMapDisplay.gameObject);
		oMapDisplayManager.m_oPRestigeMapDisplay = NewChild<PrestigeMapDisplay>("PrestigeMapDisplay", oMapDisplayManager.gameObject);
		oMapDisplayManager.m_oPRestigeMapDisplay.m_oAutoTileMapColor = oGridMap.m_oAutoTileMapColorPrestige;
		oMapDisplayManager.m_oEnergyMapDisplay = NewChild<EnergyMapDisplay>("EnergyMapDisplay", oMapDisplayManager.gameObject);
		oMapDisplayManager.m_oEnergyMapDisplay.m_oAutoTilemapWire = (AutoTilemapWire)oGridMap.m_oTileMapWire;
		oMapDisplayManager.m_oEnergyMapDisplay.m_oAutoTilemapWireHighlight = (AutoTilemapWire)oGridMap.m_oTileMapWireHighlight;
		oMapDisplayManager.m_oEnergyMapDisplay.m_oBackground = NewHidden("Background", oMapDisplayManager.m_oEnergyMapDisplay.gameObject);
		oMapDisplayManager.m_oLightMapDisplay = NewChild<LightMapDisplay>("LightMapDisplay", oMapDisplayManager.gameObject);

		// The characters' random descriptions: the terms named after each family (the gendered
		// monster lists and the ones by type are left empty: the unisex list stands in).
		CharacterConfigurator oCharacterConfigurator = oManagers.GetComponentInChildren<CharacterConfigurator>(true);
		oCharacterConfigurator.m_oRandomMonsterUnisexDescription = Terms(@"^CHARACTER_DESC_MONSTER_\d+");
		oCharacterConfigurator.m_oRandomVictimUnisexDescription = Terms(@"^CHARACTER_DESC_VICTIM_\d+");
		oCharacterConfigurator.m_oRandomHunterUnisexDescription = Terms(@"^CHARACTER_DESC_HUNTER_\d+");

		// The characters' interface on the map, a pool of one prefab a CharacterGUIType.
		CharacterGUI oCharacterGUI = NewChild<CharacterGUI>("CharacterGUI", oManagers);
		oCharacterGUI.m_oPoolGUI = NewPool("CharacterGUIPool", oCharacterGUI.gameObject, new GameObject[Enum.GetValues(typeof(CharacterGUI.CharacterGUIType)).Length]);
		GameObject[] oCharacterGUIPrefabs = oCharacterGUI.m_oPoolGUI.m_oPrefabList;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.CIRCLE] = NewWidgets(NewPrefab<CircleGUI>("Circle")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.ABOVE_HEAD] = NewWidgets(NewPrefab<AboveHeadUI>("AboveHead")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.LIFE_BAR_IMPROVED] = NewWidgets(NewUIPrefab<GaugeLife>("LifeGauge")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.ACTION] = NewWidgets(NewPrefab<DrawAction>("Action")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.ATTACK_TARGET] = NewWidgets(NewPrefab<DrawAttackTarget>("AttackTarget")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.PATH] = NewWidgets(NewPrefab<DrawPath>("Path")).gameObject;
		oCharacterGUIPrefabs[(int)CharacterGUI.CharacterGUIType.FIGHT_STATE] = NewPrefab<Transform>("FightState").gameObject;

		GameObject oToDo = NewChild("ToDoTaskManagers", oManagers);
		foreach (Type oType in s_oToDoManagers)
		{
			NewChild(oType.Name, oToDo).AddComponent(oType);
		}

		// The game's sounds: one SoundConfiguration a SoundName, in the enum's order (SoundManager
		// reads them by index), and a pool of audio sources.
		SoundManager oSoundManager = NewChild<SoundManager>("SoundManager", oManagers);
		int iNbSound = 0;
		foreach (SoundName eSound in Enum.GetValues(typeof(SoundName)))
		{
			iNbSound = Math.Max(iNbSound, (int)eSound + 1);
		}
		for (int i = 0; i < iNbSound; ++i)
		{
			NewSoundConfiguration(((SoundName)i).ToString(), oSoundManager.gameObject, 1f);
		}
		oSoundManager.m_oSoundSourceManager = NewAudioSourcePool("SoundSources", oManagers);

		// The managers several areas' objects reach: the costumes the workers wear (one blank
		// costume a CostumeType), the town's suspicion, the victim waves, the Evil League.
		CostumeManager oCostumeManager = NewChild<CostumeManager>("CostumeManager", oManagers);
		int iNbCostume = Enum.GetValues(typeof(CostumeManager.CostumeType)).Length - 1;
		oCostumeManager.m_oPrefabList = new GameObject[iNbCostume];
		for (int i = 0; i < iNbCostume; ++i)
		{
			oCostumeManager.m_oPrefabList[i] = NewPrefab<Costume>("Costume" + (CostumeManager.CostumeType)i).gameObject;
		}
		NewChild<SuspicionManager>("SuspicionManager", oManagers);
		NewChild<VictimWaveManager>("VictimWaveManager", oManagers);
		NewChild<EvilLeagueManager>("EvilLeagueManager", oManagers);
	}

	/// <summary>
	/// A T on its own object under oParent unless the scene has one already.
	/// </summary>
	static T EnsureChild<T>(GameObject oRoot, GameObject oParent) where T : Component
	{
		T oExisting = oRoot.GetComponentInChildren<T>(true);
		return oExisting != null ? oExisting : NewChild<T>(typeof(T).Name, oParent);
	}

	/// <summary>
	/// A sound (SoundConfiguration) with one clip: silence of fSeconds (no art).
	/// </summary>
	public static SoundConfiguration NewSoundConfiguration(string sName, GameObject oParent, float fSeconds)
	{
		SoundConfiguration oSound = NewChild<SoundConfiguration>(sName, oParent);
		oSound.m_oSoundClip = new AudioClip[] { AudioClip.Create(sName, (int)(fSeconds * 8000), 1, 8000, false) };
		return oSound;
	}

	/// <summary>
	/// The localized terms whose name matches sPattern, in the enum's order.
	/// </summary>
	public static LocalizeEnum[] Terms(string sPattern)
	{
		System.Collections.Generic.List<LocalizeEnum> oTerms = new System.Collections.Generic.List<LocalizeEnum>();
		foreach (string sName in Enum.GetNames(typeof(LocalizeEnum)))
		{
			if (System.Text.RegularExpressions.Regex.IsMatch(sName, sPattern)) oTerms.Add((LocalizeEnum)Enum.Parse(typeof(LocalizeEnum), sName));
		}
		return oTerms.ToArray();
	}
}
