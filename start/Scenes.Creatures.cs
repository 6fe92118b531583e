using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The objects of the monsters' jobs: the mood bands, the group formation, weapons, the
	/// selection's action bars (their buttons are the base scene's, Scenes.Panels), the crypt (hiring, team slots, levels), the task panel (job
	/// priorities), the selected monster's panel.
	/// </summary>
	static partial void BuildCreatures(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;

		// The mood's four bands (angry, bored, neutral, happy): their sprites and colours are art
		// (empty, left at their defaults). Its levels (chosen) are spaced over the range the code
		// uses: a monster turns angry below 0 (where Monster raises its angry alert), very angry
		// below -50, unhappy below 25, happy (task bonus) from 50, on a gauge from -100 to 100.
		MoodManager oMoodManager = oRoot.GetComponentInChildren<MoodManager>(true);
		oMoodManager.m_oMoodLevelSprite = new Sprite[4];
		oMoodManager.m_oMoodLevelColor = new Color[4];
		oMoodManager.m_fLevelMin = -100f;
		oMoodManager.m_fVeryAngryLevel = oMoodManager.m_fVeryAngryLevelAlert = -50f;
		oMoodManager.m_fAngryLevel = oMoodManager.m_fAngryLevelAlert = 0f;
		oMoodManager.m_fUnHappyLevelAlert = 25f;
		oMoodManager.m_fHappyLevelBonus = 50f;
		oMoodManager.m_MaxLevel = 100f;

		// The group formation a move order places the selection in (its wall mask is scene data:
		// left empty).
		if (oRoot.GetComponentInChildren<GroupCharacterPlacement>(true) == null)
		{
			NewChild<GroupCharacterPlacement>("GroupCharacterPlacement", oRoot.transform.Find("Managers").gameObject);
		}

		// What the ranged weapons and the powers throw (BuildProjectilePrefabs). Their sprites and
		// sounds are art. The project's 2D physics does not report the collider a ray starts in: a
		// shot leaves its shooter's own hit box (Projectile skips only its sender's root object,
		// while it finds characters through their child hit box).
		Physics2D.queriesStartInColliders = false;
		BuildProjectilePrefabs(oRoot);

		// The action bars of the selection (one monster, several, one other character): the
		// actions' buttons (ActionIconManager) and the stamina gauge.
		MapBuilderInteraction oMapBuilderInteraction = oRoot.GetComponentInChildren<MapBuilderInteraction>(true);
		oMapBuilderInteraction.m_oCharacterActionMenu = NewActionMenu("CharacterActionMenu", oGUI);
		oMapBuilderInteraction.m_oCharacterActionMenuMulti = NewActionMenu("CharacterActionMenuMulti", oGUI);
		oMapBuilderInteraction.m_oCharacterNonMonsterActionMenu = NewActionMenu("CharacterNonMonsterActionMenu", oGUI);

		// The cursor while an action waits for its target shows the action's icon.
		GameObject oActionCursor = oRoot.GetComponentInChildren<MouseIcon>(true).m_oMouseIconList[(int)MouseIcon.MouseIconType.CHARACTER_ACTION];
		if (oActionCursor.GetComponent<UnityEngine.UI.Image>() == null)
		{
			oActionCursor.AddComponent<UnityEngine.UI.Image>();
		}

		BuildCryptPanel(oGUI);
		BuildTaskPanel(oRoot, oGUI);
		BuildMonsterPanel(oGUI);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The powers' grenades (CharacterConfigurator names them in code: the gas and neuro grenades,
	/// the pumpkin), whose powers set an explosion range, and their other projectiles (the bone,
	/// the syringe, the machete, the holy bomb, whose power sets no range, the web).
	/// </summary>
	static readonly ObjectOnMapType[] S_POWER_GRENADES = { ObjectOnMapType.PROJECTILE_BOMB, ObjectOnMapType.PROJECTILE_PUMPKIN };
	static readonly ObjectOnMapType[] S_POWER_PROJECTILES =
	{
		ObjectOnMapType.PROJECTILE_BONE, ObjectOnMapType.PROJECTILE_SYRINGE, ObjectOnMapType.PROJECTILE_MACHETE, ObjectOnMapType.PROJECTILE_HOLY_BOMB, ObjectOnMapType.PROJECTILE_SPIDER_WEB,
	};

	/// <summary>
	/// A prefab for every projectile the weapons (weaponBase: a ranged row's first parameter names
	/// its projectile) and the powers throw, of the class the attack asks: a shot flies until it
	/// hits a character's hit box (Projectile); a grenade blasts all in its range where it lands
	/// (ProjectileExplodeOncontact, its display bouncing on the way); the dynamite lies where it
	/// was thrown until its countdown ends, then blasts (ProjectileExplodeCountDown). A blast's
	/// range is shown by its circle.
	/// </summary>
	static void BuildProjectilePrefabs(GameObject oRoot)
	{
		foreach (weaponRow oRow in weaponBase.Instance.Rows.Values)
		{
			ObjectOnMapType eProjectile = (ObjectOnMapType)(int)oRow._AttackParam[0];
			switch (oRow._AttackPowerOrderType)
			{
				case AttackPowerOrderType.PROJECTILE: NewProjectilePrefab<Projectile>(oRoot, eProjectile); break;
				case AttackPowerOrderType.PROJECTILE_EXPLOD: NewGrenadePrefab(oRoot, eProjectile); break;
				case AttackPowerOrderType.PROJECTILE_EXPLOD_COUNT_DOWN: NewExplodePrefab<ProjectileExplodeCountDown>(oRoot, eProjectile); break;
			}
		}
		foreach (ObjectOnMapType eProjectile in S_POWER_GRENADES) NewGrenadePrefab(oRoot, eProjectile);
		foreach (ObjectOnMapType eProjectile in S_POWER_PROJECTILES) NewProjectilePrefab<Projectile>(oRoot, eProjectile);
	}

	/// <summary>
	/// A projectile that blasts (T) with the circle its range is shown by.
	/// </summary>
	static T NewExplodePrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ProjectileExplode
	{
		T oExplode = NewProjectilePrefab<T>(oRoot, eType);
		if (oExplode.m_oRangeEffectArea == null) oExplode.m_oRangeEffectArea = NewChild<DrawCircle>("RangeEffectArea", oExplode.gameObject);
		return oExplode;
	}

	/// <summary>
	/// A grenade: it blasts where it lands, its display bouncing on the way (AnimateMove).
	/// </summary>
	static void NewGrenadePrefab(GameObject oRoot, ObjectOnMapType eType)
	{
		ProjectileExplodeOncontact oGrenade = NewExplodePrefab<ProjectileExplodeOncontact>(oRoot, eType);
		if (oGrenade.m_oAnimateBounce == null) oGrenade.m_oAnimateBounce = NewChild<AnimateMove>("Display", oGrenade.gameObject);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A projectile's prefab of type eType (T): its flight's ray stops on the characters' hit
	/// boxes (I_LAYER_CHARACTER_HIT); it has no display objects to turn or lift (art).
	/// </summary>
	static T NewProjectilePrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : Projectile
	{
		if (ObjectOnMapPrefab(oRoot, eType) != null) return ObjectOnMapPrefab(oRoot, eType).GetComponent<T>();
		T oProjectile = NewObjectOnMapPrefab<T>(oRoot, eType);
		oProjectile.oLayerMaskSolid = 1 << I_LAYER_CHARACTER_HIT;
		oProjectile.m_oRotatingDisplayObject = new GameObject[0];
		oProjectile.m_oCurvedDisplayObject = new GameObject[0];
		return oProjectile;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The crypt (CryptPanel), opened by activating it (its button does): the job offer tab first
	/// (CryptJobOffer: the three qualities and sizes of CryptBase's tiers with their prices, the
	/// monster types, the sub-panels to configure, wait for and pick up the applicants, who are
	/// chosen in ChooseCharacterPanel), then the team slots tab (CryptTeamSlot) and the level tab
	/// (CryptLevel: the next level's price, its buy button, then the button that unlocks the
	/// monster type selected in the list of all types).
	/// </summary>
	static void BuildCryptPanel(GameObject oGUI)
	{
		CryptPanel oCryptPanel = NewPanel<CryptPanel>("CryptPanel", oGUI);
		oCryptPanel.gameObject.SetActive(false);
		GameObject oDisplay = oCryptPanel.m_oPanelDisplayRoot;
		GameObject oTabs = NewChild("Tabs", oDisplay);

		CryptJobOffer oJobOffer = NewChild<CryptJobOffer>("JobOffer", oDisplay);
		oJobOffer.m_oCraflistUI = NewChild<CraftListGUI>("Price", oJobOffer.gameObject);
		oJobOffer.m_oListView = NewWidgets(NewChild<GameListView>("MonsterTypeList", oJobOffer.gameObject));
		MonsterTypeGUIListItem oTypeItem = NewWidgets(NewUIPrefab<MonsterTypeGUIListItem>("MonsterTypeItem"));
		oJobOffer.m_oPoolItem = NewPool("MonsterTypePool", oJobOffer.gameObject, oTypeItem.gameObject);
		oJobOffer.m_oJobOfferQuality = NewRadioButtons("Quality", oJobOffer.gameObject, CryptBase.Instance.GRYPT_CONFIG._Job_Offer_Price.Count);
		foreach (RadioButton oQuality in oJobOffer.m_oJobOfferQuality)
		{
			NewChild<CraftListGUI>("Price", oQuality.gameObject);
		}
		oJobOffer.m_oJobOfferSize = NewRadioButtons("Size", oJobOffer.gameObject, CryptBase.Instance.GRYPT_CONFIG._NbApplicant_Job_Offer.Count);
		oJobOffer.m_oJobOfferSizeText = new List<TMPro.TextMeshProUGUI>();
		oJobOffer.m_oJobOfferSizeNbMinionText = new List<TMPro.TextMeshProUGUI>();
		foreach (RadioButton oSize in oJobOffer.m_oJobOfferSize)
		{
			oJobOffer.m_oJobOfferSizeText.Add(NewChild<TMPro.TextMeshProUGUI>("PriceIncrease", oSize.gameObject));
			oJobOffer.m_oJobOfferSizeNbMinionText.Add(NewChild<TMPro.TextMeshProUGUI>("NbApplicant", oSize.gameObject));
		}
		NewWidgets(oJobOffer);
		// The wait's count down: the offer's hours left.
		NewWidgets(NewChild<CryptApplicantCountDown>("CountDown", oJobOffer.m_oWaitingJobOffer)).m_oPRefix = LocalizeEnum.GUI_CRYPT_JOB_AD_WAITING_CANDIDATE_DURATION_LEFT;

		CryptPickupJobOffer oPickup = NewWidgets(oJobOffer.m_oPickupJobOffer.AddComponent<CryptPickupJobOffer>());
		oPickup.m_oChooseCharacterPanel = oGUI.GetComponentInChildren<ChooseCharacterPanel>(true);

		CryptTeamSlot oTeamSlot = NewChild<CryptTeamSlot>("TeamSlot", oDisplay);
		oTeamSlot.m_oCraflistUI = NewChild<CraftListGUI>("Price", oTeamSlot.gameObject);
		oTeamSlot.m_oMonsterGUIList = NewMonsterGUIList("Team", oTeamSlot.gameObject);

		CryptLevel oLevel = NewChild<CryptLevel>("Level", oDisplay);
		oLevel.m_oLevelPrice = NewChild<CraftListGUI>("Price", oLevel.gameObject);
		oLevel.m_oListView = NewWidgets(NewChild<GameListView>("MonsterTypeList", oLevel.gameObject));
		oLevel.m_oPoolItem = NewPool("MonsterTypePool", oLevel.gameObject, oTypeItem.gameObject);
		NewWidgets(oLevel);
		// The unlock button's image and label, dimmed while the selected type is unlocked already.
		NewChild<UnityEngine.UI.Image>("Back", oLevel.m_oButtonUnlockSelectedType);
		NewChild<TMPro.TextMeshProUGUI>("Label", oLevel.m_oButtonUnlockSelectedType);
		// The crypt's level, in its title.
		NewWidgets(NewChild<CryptLevelGUI>("LevelTitle", oLevel.gameObject)).m_eTextEnum = LocalizeEnum.GUI_CRYPT_LEVEL_TITLE;

		oCryptPanel.m_oFirstTabButton = NewTab("TabJobOffer", oTabs, oJobOffer.gameObject);
		// The job offer tab's mark while an applicant waits, which the tab's tap (opening it) clears.
		CryptHigLightOnCandidate oMark = NewWidgets(oCryptPanel.m_oFirstTabButton.gameObject.AddComponent<CryptHigLightOnCandidate>());
		CallOnTap(oMark.m_oInput, oCryptPanel.m_oFirstTabButton, "OnClick");
		NewTab("TabTeamSlot", oTabs, oTeamSlot.gameObject);
		NewTab("TabLevel", oTabs, oLevel.gameObject);
	}

	/// <summary>
	/// iNb radio buttons, each excluding the others.
	/// </summary>
	static List<RadioButton> NewRadioButtons(string sName, GameObject oParent, int iNb)
	{
		List<RadioButton> oButtons = new List<RadioButton>();
		for (int i = 0; i < iNb; ++i)
		{
			RadioButton oButton = NewChild<RadioButton>(sName + i, oParent);
			oButton.m_oSelectionUI = NewHidden("Selection", oButton.gameObject);
			oButtons.Add(oButton);
		}
		foreach (RadioButton oButton in oButtons)
		{
			oButton.m_oRadioButtonList_Exclusive = oButtons.FindAll(o => o != oButton);
		}
		return oButtons;
	}

	/// <summary>
	/// A tab of a panel, opening oPanel (the tab's siblings are the other tabs).
	/// </summary>
	static TabButton NewTab(string sName, GameObject oTabs, GameObject oPanel)
	{
		TabButton oTab = NewChild<TabButton>(sName, oTabs);
		oTab.m_oPanelOpened = oPanel;
		oTab.m_oButtonLabel = NewChild<TMPro.TextMeshProUGUI>("Label", oTab.gameObject);
		oTab.m_oButtonBack = NewChild<UnityEngine.UI.Image>("Back", oTab.gameObject);
		oPanel.SetActive(false);
		return oTab;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The task panel (TaskPanel), opened by activating it: one row a monster (TaskItem: its name,
	/// tokens, mood, one cell a task group, its start/stop button), the column titles dragged to
	/// change the groups' priorities (TaskTypeTitle, TaskTypeDragnDrop), the buttons that stop and
	/// restart everyone. The groups' images and the token's are art (empty).
	/// </summary>
	static void BuildTaskPanel(GameObject oRoot, GameObject oGUI)
	{
		oRoot.GetComponentInChildren<TaskManager>(true).m_oTaskGroupImage = new Sprite[TaskManager.m_icNbTaskGroup];
		oGUI.GetComponentInChildren<GUIProvider>(true).m_oPrefabList[(int)GUIProvider.GUIType.TASK_TOKEN] = NewUIPrefab<UnityEngine.UI.Image>("TaskToken").gameObject;

		TaskPanel oTaskPanel = NewPanel<TaskPanel>("TaskPanel", oGUI);
		oTaskPanel.gameObject.SetActive(false);
		oTaskPanel.m_oCharacterTask = NewWidgets(NewChild<GameListView>("CharacterTask", oTaskPanel.m_oPanelDisplayRoot));
		NewWidgets(NewChild<DragnDropMaster>("DragnDropMaster", oTaskPanel.gameObject));

		// The pool's prefabs by index: 0 a row, 1 a cell, 2 a column title, 3 a start/stop button
		// (the pool sits beside the panel: it is ready when the panel first shows; its copies go
		// under the panel, where a column title's drag finds the panel's DragnDropMaster).
		TaskItem oRow = NewWidgets(NewUIPrefab<TaskItem>("TaskItem"));
		oRow.m_oTokenTotalAvailableGUI = NewWidgets(NewUI<TaskItemToken>("Tokens", oRow.gameObject));
		oRow.m_oMoodInfo = NewWidgets(NewChild<MoodInfo>("Mood", oRow.gameObject));
		TaskPriorityItem oCell = NewWidgets(NewUIPrefab<TaskPriorityItem>("TaskPriorityItem"));
		TaskTypeTitle oTitle = NewUIPrefab<TaskTypeTitle>("TaskTypeTitle");
		oTitle.m_oTaskTypeDragnDrop = NewChild<TaskTypeDragnDrop>("DragnDrop", oTitle.gameObject);
		oTitle.m_oTaskTypeDragnDrop.m_oTaskTypeTitle = oTitle;
		oTitle.m_oTaskTypeDragnDrop.m_oDropInput = new List<Object2DInputEvent>
		{
			NewChild<Object2DInputEvent>("DropLeft", oTitle.m_oTaskTypeDragnDrop.gameObject), NewChild<Object2DInputEvent>("DropRight", oTitle.m_oTaskTypeDragnDrop.gameObject),
		};
		NewWidgets(oTitle.m_oTaskTypeDragnDrop);
		NewWidgets(oTitle);
		TaskItemStartStop oStartStop = NewWidgets(NewUIPrefab<TaskItemStartStop>("TaskItemStartStop"));
		oTaskPanel.m_oPoolManagerTaskItem = NewPool("TaskItemPool", oGUI, oRow.gameObject, oCell.gameObject, oTitle.gameObject, oStartStop.gameObject);
		oTaskPanel.m_oPoolManagerTaskItem.m_oGameObjectParent = oTaskPanel.gameObject;
		NewWidgets(oTaskPanel);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The panel of the one monster selected (MonsterPanel, shown by the selection): its tab, the
	/// hire and dismiss buttons, the team-full notice, the box that confirms a dismissal, and the
	/// button that opens the fight points' panel (FightXPPointPanel, set where it is built:
	/// Scenes.Victims). Its appear animation is art (a plain one).
	/// </summary>
	static void BuildMonsterPanel(GameObject oGUI)
	{
		MonsterPanel oMonsterPanel = NewWidgets(NewPanel<MonsterPanel>("MonsterPanel", oGUI));
		oMonsterPanel.m_oObject2DAnimate = oMonsterPanel.m_oPanelDisplayRoot.AddComponent<Object2DAnimate>();
		oMonsterPanel.m_oFirstTabButton = NewTab("TabMonster", NewChild("Tabs", oMonsterPanel.m_oPanelDisplayRoot), NewChild("Monster", oMonsterPanel.m_oPanelDisplayRoot));
		oMonsterPanel.m_oMessageBox = NewMessageBox(oMonsterPanel.gameObject, out oMonsterPanel.m_oMessageBoxPanel);
	}

	/// <summary>
	/// An action bar of the selection (CharacterActionMenu), hidden until a selection shows it,
	/// with its stamina gauge.
	/// </summary>
	static CharacterActionMenu NewActionMenu(string sName, GameObject oGUI)
	{
		CharacterActionMenu oMenu = NewUI<CharacterActionMenu>(sName, oGUI);
		oMenu.m_oGaugeStamina = NewWidgets(NewUI<GaugeStamina>("Stamina", oMenu.gameObject));
		oMenu.gameObject.SetActive(false);
		return oMenu;
	}
}
