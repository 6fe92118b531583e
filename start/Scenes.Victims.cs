using System;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// How many victim categories an advert's item and its details panel show (AdvertItem and
	/// AdvertDetailsPanel's icon slots, set in the scene): the most an advert of AdvertisementBase
	/// mixes.
	/// </summary>
	public static int NbAdvertVictimSlots()
	{
		int iNbSlot = 0;
		foreach (AdvertisementRow oRow in AdvertisementBase.Instance.Rows.Values)
		{
			iNbSlot = Math.Max(iNbSlot, oRow._VictimReplaceType.Count);
		}
		return iNbSlot;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The objects of the victims' jobs (J28-J31): what victims and alerts show, the advertising
	/// panel. (The victims' and hunters' prefabs are the pools': Scenes.Pools; the managers of the
	/// victim waves, the town's suspicion and the Evil League are the base scene's: Scenes.Managers.)
	/// </summary>
	static partial void BuildVictims(GameObject oRoot)
	{
		// What a victim feels, shown over its head; the heads an alert shows (the victims coming,
		// the hunters...).
		GUIProvider oGUIProvider = oRoot.GetComponentInChildren<GUIProvider>(true);
		oGUIProvider.m_oPrefabList[(int)GUIProvider.GUIType.VICTIM_FEEL] = NewWidgets(NewUIPrefab<FeedbackIcon>("VictimFeel")).gameObject;
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.USER_ALERT_SPRITE, NewUIPrefab<UnityEngine.UI.Image>("UserAlertSprite").gameObject);
		// A character's head in the interface (the shop's victims).
		SetGUIPrefab(oGUIProvider, GUIProvider.GUIType.MONSTER_HEAD, NewUIPrefab<UnityEngine.UI.Image>("CharacterHead").gameObject);

		// What an advert costs (letters, newspapers, spam), as stacks of things, and the desk
		// where letters are written (an advert needing letters is locked until one is built),
		// where the crafts have not set them.
		EnsureQuantityPrefabs(oRoot, ObjectOnMapType.LETTER, ObjectOnMapType.NEWS_PAPER_ANYONE, ObjectOnMapType.SPAM);
		if (ObjectOnMapPrefab(oRoot, ObjectOnMapType.PRESS_DESK) == null)
		{
			NewCrafterPrefab<ObjectOnMapPressDesk>(oRoot, ObjectOnMapType.PRESS_DESK);
		}

		// The head and the body a dead character leaves (BodyPartManager's pool indexes: the
		// victims', the others', the spiders').
		foreach (ObjectOnMapManager.ObjectOnMapIndex eIndex in Enum.GetValues(typeof(ObjectOnMapManager.ObjectOnMapIndex)))
		{
			if (ObjectOnMapPrefab(oRoot, (ObjectOnMapType)eIndex) == null)
			{
				ObjectOnMapBodyPart oBodyPart = NewQuantityPrefab<ObjectOnMapBodyPart>(oRoot, (ObjectOnMapType)eIndex);
				oBodyPart.m_oFXPerishing = NewHidden("FXPerishing", oBodyPart.gameObject);
			}
		}

		// The marker the interface shows where an attack is about to begin.
		AttackWarningPanel oAttackWarning = NewChild<AttackWarningPanel>("AttackWarningPanel", oRoot.transform.Find("GUI").gameObject);
		oAttackWarning.m_oGUIFollowIngame = NewChild<GUIFollowIngame>("Marker", oAttackWarning.gameObject);

		BuildAdvertisingPanel(oRoot.transform.Find("GUI").gameObject);
		BuildNonMonsterPanel(oRoot.transform.Find("GUI").gameObject);
		BuildPressAdvertisingPanel(oRoot.transform.Find("GUI").gameObject);
		BuildMerchants(oRoot);
		BuildMonsterCare(oRoot);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The monsters' care (J31): the invocation circle (ObjectOnMapInvocation: its formulas are
	/// scene data the scripts do not give, none) and its panel (InvocationPanel: the formulas,
	/// the monsters offered, the invocation in progress, from one pool), the training dummy
	/// (ObjectOnMapTrainingBasic), the fight points' panel (FightXPPointPanel, opened by the monster panel's button: the attributes, the
	/// stamina, the powers to unlock on the action buttons' upgrade buttons), the tombstone's panel a revived monster is paid at
	/// (TombstonePanel) and DeathReviveManager.
	/// </summary>
	static void BuildMonsterCare(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;
		// The panel shown while a monster is revived.
		DeathReviveManager oDeathRevive = EnsureChild<DeathReviveManager>(oRoot, oRoot.transform.Find("Managers").gameObject);
		oDeathRevive.m_oInGamePanel = NewPanel<InGamePanel>("RevivePanel", oGUI);
		// The grave a dead monster of the team waits in: one blank sprite (no art).
		ObjectOnMapCemetary oGrave = oRoot.GetComponentInChildren<ObjectOnMapManager>(true).m_oPrefabList[(int)ObjectOnMapType.CEMETARY].GetComponent<ObjectOnMapCemetary>();
		oGrave.m_oReviveSprite_ToID = new int[] { 0 };

		ObjectOnMapInvocation oCircle = NewBuildPrefab<ObjectOnMapInvocation>(oRoot, ObjectOnMapType.INVOCATION);
		NewWorkingPosition(oCircle.gameObject);
		oCircle.m_oFxPosition = NewChild("FxPosition", oCircle.gameObject);
		oCircle.m_oGameSpriteColor = oCircle.GetComponent<GameSpriteColor>();
		// Its formula (chosen): the undead (a zombie, a mummy or a skeleton, three offers drawn
		// among them) for 5 bones, in an hour.
		CraftList oNeeds = new CraftList(ObjectOnMapType.FOOD_BONE, 5);
		oNeeds.m_fTimeInHour = 1f;
		oCircle.m_iInvocationList = new Invocation[] { new Invocation { m_oNeeds = oNeeds, m_oCharacterTypeInvoc = new CharacterType[] { CharacterType.ZOMBIE, CharacterType.MUMMY, CharacterType.SKELETON }, m_oTitle = LocalizeEnum.GUI_OBJECT_TITLE_INVOCATION } };

		ObjectOnMapTrainingBasic oDummy = NewBuildPrefab<ObjectOnMapTrainingBasic>(oRoot, ObjectOnMapType.TRAINING_BASIC);
		NewWorkingPosition(oDummy.gameObject);
		oDummy.m_oDisplayBody = NewChild("Body", oDummy.gameObject);
		oDummy.m_oDisplayHead = NewChild("Head", oDummy.m_oDisplayBody);

		InvocationPanel oInvocationPanel = NewWidgets(NewPanel<InvocationPanel>("InvocationPanel", oGUI));
		oInvocationPanel.m_oPanelDisplayRoot.AddComponent<GUIFollowIngame>();
		InvocationFormulaGUI oFormula = NewWidgets(NewUIPrefab<InvocationFormulaGUI>("InvocationFormula"));
		oFormula.gameObject.AddComponent<Object2DInputEvent>();
		oFormula.m_oCraftListGUI = NewChild<CraftListGUI>("Needs", oFormula.gameObject);
		CharacterCV oCV = NewWidgets(NewUIPrefab<CharacterCV>("MonsterCV"));
		oCV.gameObject.AddComponent<Object2DInputEvent>();
		oInvocationPanel.m_oGUIPool = NewPool("InvocationPool", oInvocationPanel.gameObject, oFormula.gameObject, oCV.gameObject);

		FightXPPointPanel oFightPanel = NewWidgets(NewPanel<FightXPPointPanel>("FightXPPointPanel", oGUI));
		FightAttributInfo oAttributes = NewChild<FightAttributInfo>("Attributes", oFightPanel.m_oPanelDisplayRoot);
		AttributDisplay oAttribut = NewWidgets(NewUIPrefab<AttributDisplay>("Attribut"));
		NewWidgets(NewChild<OverlayTargetInfo>("Overlay", oAttribut.gameObject)).m_oOverlayBoxCustom = NewTooltipBox(oAttribut.gameObject, oGUI);
		oAttributes.m_oPool = NewPool("AttributPool", oAttributes.gameObject, oAttribut.gameObject);
		oFightPanel.m_oFightAttributInfo = oAttributes;
		oGUI.GetComponentInChildren<MonsterPanel>(true).m_oFightXPPointPanel = oFightPanel;
		FightXPPointStamina oStamina = NewWidgets(NewChild<FightXPPointStamina>("Stamina", oFightPanel.m_oPanelDisplayRoot));
		oStamina.m_oOverlayTargetInfo = NewWidgets(NewChild<OverlayTargetInfo>("Overlay", oStamina.gameObject));
		oStamina.m_oOverlayTargetInfo.m_oOverlayBoxCustom = NewTooltipBox(oStamina.gameObject, oGUI);
		// The upgrade buttons are also the fight points' unlock items (FightXPPointPanel), with
		// the tooltips of the power and of its upgrade.
		GameObject oUpgradeButton = oRoot.GetComponentInChildren<ActionIconManager>(true).m_oPrefabList[(int)ActionIconManager.PrefabButtonType.UPGRADE_ACTION];
		if (oUpgradeButton.GetComponent<FightXPPointUnlock>() == null)
		{
			FightXPPointUnlock oUnlock = NewWidgets(oUpgradeButton.AddComponent<FightXPPointUnlock>());
			ActionIconButtonCharacterUpgrade oUpgrade = oUpgradeButton.GetComponent<ActionIconButtonCharacterUpgrade>();
			oUnlock.oActionIconButtonUpgrade = oUpgrade;
			oUpgrade.m_oActionItemOverlay = NewWidgets(NewChild<OverlayTargetActionItem>("ActionOverlay", oUpgradeButton));
			oUpgrade.m_oActionItemOverlay.m_oActionIconButton = oUpgrade;
			oUpgrade.m_oUpgradeInfoOverlay = NewWidgets(NewChild<OverlayTargetInfo>("UpgradeOverlay", oUpgradeButton));
			oUpgrade.m_oUpgradeInfoOverlay.m_oOverlayBoxCustom = NewTooltipBox(oUpgradeButton, oGUI);
		}
		// The shared tooltip box of the actions (OverlayManager's), which the action overlays use.
		if (oRoot.GetComponentInChildren<OverlayManager>(true) == null)
		{
			OverlayManager oOverlayManager = NewChild<OverlayManager>("OverlayManager", oGUI);
			oOverlayManager.m_oOverlayBoxActionItem = NewWidgets(NewUI<OverlayBoxActionItem>("OverlayBoxActionItem", oOverlayManager.gameObject));
			oOverlayManager.m_oOverlayBoxActionItem.m_oWindowsRectransform = TooltipWindow(oGUI);
		}

		TombstonePanel oTombstonePanel = NewWidgets(NewPanel<TombstonePanel>("TombstonePanel", oGUI));
		oTombstonePanel.m_oEviliumCostUI = NewChild<CraftListGUI>("Cost", oTombstonePanel.m_oPanelDisplayRoot);
		oTombstonePanel.m_oGUIFollowIngame = NewChild<GUIFollowIngame>("Follow", oTombstonePanel.m_oPanelDisplayRoot);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The merchants (J30): the phone (ObjectOnMapPhone) and its panel (PhonePanel: one choice a
	/// merchant GameEventManager's phone events bring, a line a choice from its pool; the prices
	/// of the calls and of the road's fee are scene data the scripts do not give: none), the
	/// merchants' vans that drive along the road (ObjectOnMapMarchand, named after the
	/// MarchandType they sell as), the shop (MarchandShop: the goods list, a line a good, the
	/// selected good's details) and ShopManager's references (the shop, the monsters' chooser,
	/// a blank skin a MarchandType).
	/// </summary>
	static void BuildMerchants(GameObject oRoot)
	{
		GameObject oGUI = oRoot.transform.Find("GUI").gameObject;
		if (ObjectOnMapPrefab(oRoot, ObjectOnMapType.PHONE) == null)
		{
			NewBuildPrefab<ObjectOnMapPhone>(oRoot, ObjectOnMapType.PHONE);
		}
		NewMerchantPrefab(oRoot, ObjectOnMapType.MARCHAND_ITEM, MarchandType.ITEM_MARCHAND);
		NewMerchantPrefab(oRoot, ObjectOnMapType.MARCHAND_MONSTER, MarchandType.MONSTER_MARCHAND);
		NewMerchantPrefab(oRoot, ObjectOnMapType.MARCHAND_FOOD, MarchandType.MARCHAND_FOOD);
		// The undertaker's hearse (EventUnderTaker's purchase: EventActionHearse).
		ObjectOnMapHearse oHearse = NewRoadVehiclePrefab<ObjectOnMapHearse>(oRoot, ObjectOnMapType.HEARSE);
		oHearse.m_oInput = NewChild<Object2DInputEvent>("Input", oHearse.gameObject);
		oHearse.m_oSoundNameRoad = SoundName.HEARSE_ROAD;
		PhonePanel oPhonePanel = NewWidgets(NewPanel<PhonePanel>("PhonePanel", oGUI));
		oPhonePanel.m_oAlreadyOnRoad = NewChild<Object2DAnimate>("AlreadyOnRoad", oPhonePanel.m_oPanelDisplayRoot);
		oPhonePanel.m_oGUIFollowIngame = NewChild<GUIFollowIngame>("Follow", oPhonePanel.m_oPanelDisplayRoot);
		PhoneItem oPhoneItem = NewWidgets(NewUIPrefab<PhoneItem>("PhoneItem"));
		oPhoneItem.m_oCraftlistGUI = NewChild<CraftListGUI>("Price", oPhoneItem.gameObject);
		oPhonePanel.m_oPool = NewPool("PhoneItemPool", oPhonePanel.gameObject, oPhoneItem.gameObject);
		System.Collections.Generic.List<PhonePanel.MarchandChoice> oChoices = new System.Collections.Generic.List<PhonePanel.MarchandChoice>();
		foreach (GameEventMarchand oEvent in oRoot.GetComponentInChildren<GameEventManager>(true).GetComponentsInChildren<GameEventMarchand>(true))
		{
			if (oEvent.m_bPhone)
			{
				oChoices.Add(new PhonePanel.MarchandChoice { m_oEventMarchand = oEvent, m_oPrice = new CraftList() });
			}
		}
		oPhonePanel.m_oMarchandChoiceList = oChoices.ToArray();

		MarchandShop oShop = NewWidgets(NewPanel<MarchandShop>("MarchandShop", oGUI));
		oShop.m_oSales.AddComponent<TMPro.TextMeshProUGUI>();
		MarchandShopItemDesc oDesc = NewWidgets(NewChild<MarchandShopItemDesc>("ItemDesc", oShop.m_oPanelDisplayRoot));
		oDesc.m_oTotalPrice = NewChild<CraftListGUI>("TotalPrice", oDesc.gameObject);
		oShop.m_oMarchandShopItemDesc = oDesc;
		MarchandShopList oGoods = NewChild<MarchandShopList>("Goods", oShop.m_oPanelDisplayRoot);
		oGoods.m_oItemList = NewWidgets(NewChild<GameListView>("GoodsList", oGoods.gameObject));
		oGoods.m_oMarchandShopItemDesc = oDesc;
		MarchandShopItem oGood = NewWidgets(NewUIPrefab<MarchandShopItem>("MarchandShopItem"));
		oGood.m_oPrice = NewChild<CraftListGUI>("Price", oGood.gameObject);
		oGoods.m_oPoolItem = NewPool("GoodsPool", oGoods.gameObject, oGood.gameObject);
		oShop.m_oGoodsDisplayList = oGoods;

		ShopManager oShopManager = oRoot.GetComponentInChildren<ShopManager>(true);
		oShopManager.m_oMarchandShop = oShop;
		oShopManager.m_oChooseCharacterPanel = oGUI.GetComponentInChildren<ChooseCharacterPanel>(true);
		oShopManager.m_oMarchandSkin = new GameObject[Enum.GetValues(typeof(MarchandType)).Length - 1];
		for (int i = 0; i < oShopManager.m_oMarchandSkin.Length; ++i)
		{
			oShopManager.m_oMarchandSkin[i] = NewHidden(((MarchandType)i).ToString(), oShop.m_oPanelDisplayRoot);
		}
	}

	/// <summary>
	/// A merchant's van (ObjectOnMapMarchand selling as eMarchandType): its input zone, its body
	/// that bounces on the road and its two wheels.
	/// </summary>
	static void NewMerchantPrefab(GameObject oRoot, ObjectOnMapType eType, MarchandType eMarchandType)
	{
		ObjectOnMapMarchand oMarchand = NewRoadVehiclePrefab<ObjectOnMapMarchand>(oRoot, eType);
		oMarchand.m_eMarchandType = eMarchandType;
		oMarchand.m_oInput = NewChild<Object2DInputEvent>("Input", oMarchand.gameObject);
	}

	/// <summary>
	/// A vehicle of the road (a merchant's van, the undertaker's hearse): its body that bounces on
	/// the road and its two wheels.
	/// </summary>
	static T NewRoadVehiclePrefab<T>(GameObject oRoot, ObjectOnMapType eType) where T : ObjectOnMapRoadVehicle
	{
		T oVehicle = NewObjectOnMapPrefab<T>(oRoot, eType);
		BouncingOnRoad oBouncing = NewChild<BouncingOnRoad>("Van", oVehicle.gameObject);
		oBouncing.m_oBouncer = NewSprite(oBouncing.gameObject).gameObject;
		oVehicle.m_oWheel1Anim = NewChild<AnimateContinusRotate>("Wheel1", oBouncing.gameObject);
		oVehicle.m_oWheel2Anim = NewChild<AnimateContinusRotate>("Wheel2", oBouncing.gameObject);
		oBouncing.m_oWheel1 = oVehicle.m_oWheel1Anim.gameObject;
		oBouncing.m_oWheel2 = oVehicle.m_oWheel2Anim.gameObject;
		oVehicle.m_oBoucingOnRaod = oBouncing;
		return oVehicle;
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The advertising panel (AdvertisingPanel): the list of adverts (a pool of AdvertItem), the
	/// details of the advert viewed (AdvertDetailsPanel) with its confirm button, the cost and the
	/// mail box state.
	/// </summary>
	static void BuildAdvertisingPanel(GameObject oGUI)
	{
		// Opened by the interface's button, which activates it (it shows itself when enabled).
		AdvertisingPanel oPanel = NewWidgets(NewHidden("AdvertisingPanel", oGUI).AddComponent<AdvertisingPanel>());
		oPanel.m_oPanelDisplayRoot = NewChild("Display", oPanel.gameObject);
		oPanel.m_bFullScreen = true;
		oPanel.m_oAdvertList = NewWidgets(NewChild<GameListView>("AdvertList", oPanel.m_oPanelDisplayRoot));
		oPanel.m_oGaugeLetter = NewWidgets(NewChild<GaugeResource>("GaugeLetter", oPanel.m_oLeftCostPanel));
		oPanel.m_oGaugeNewsPaper = NewWidgets(NewChild<GaugeResource>("GaugeNewsPaper", oPanel.m_oLeftCostPanel));
		oPanel.m_oGaugeSpam = NewWidgets(NewChild<GaugeResource>("GaugeSpam", oPanel.m_oLeftCostPanel));

		AdvertDetailsPanel oDetails = NewWidgets(oPanel.m_oRightAdvertPanel.AddComponent<AdvertDetailsPanel>());
		oDetails.m_oAdvertisingPanel = oPanel;
		oDetails.m_oLetter = NewWidgets(NewChild<CraftListGUI>("Letter", oDetails.gameObject));
		oDetails.m_oNewsPaper = NewWidgets(NewChild<CraftListGUI>("NewsPaper", oDetails.gameObject));
		oDetails.m_oSpam = NewWidgets(NewChild<CraftListGUI>("Spam", oDetails.gameObject));
		oDetails.m_oBaseLoot = NewWidgets(NewChild<CraftListGUI>("BaseLoot", oDetails.gameObject));
		oDetails.m_oPossibleLoot = NewWidgets(NewChild<CraftListGUI>("PossibleLoot", oDetails.gameObject));
		NewVictimSlots(oDetails.gameObject, oGUI, out oDetails.m_oVictimIcons, out oDetails.m_VictimNumberTexts, out _);

		AdvertItem oItem = NewWidgets(NewUIPrefab<AdvertItem>("AdvertItem"));
		oItem.m_oLetter = NewWidgets(NewChild<CraftListGUI>("Letter", oItem.gameObject));
		oItem.m_oNewsPaper = NewWidgets(NewChild<CraftListGUI>("NewsPaper", oItem.gameObject));
		oItem.m_oSpam = NewWidgets(NewChild<CraftListGUI>("Spam", oItem.gameObject));
		NewVictimSlots(oItem.gameObject, oGUI, out oItem.m_oVictimIcons, out oItem.m_VictimNumberTexts, out oItem.m_VictimTypeTexts);
		oPanel.m_oPoolManagerItem = NewPool("AdvertItemPool", oPanel.gameObject, oItem.gameObject);
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// The panel of the one character selected that is not a monster (NonMonsterPanel, shown by
	/// the selection): its name (MonsterHeaderInfo), its life (GaugeLife, as life/full life), and
	/// the victims' part (m_oVictimPanel: the category, how it reacts when scared, the scare gauge).
	/// </summary>
	static void BuildNonMonsterPanel(GameObject oGUI)
	{
		NonMonsterPanel oPanel = NewPanel<NonMonsterPanel>("NonMonsterPanel", oGUI);
		NewWidgets(NewUI<MonsterHeaderInfo>("Header", oPanel.m_oPanelDisplayRoot));
		NewWidgets(NewUI<GaugeLife>("Life", oPanel.m_oPanelDisplayRoot)).m_eGaugeLevelDisplay = Gauge.GaugeLevelDisplay.POINTS_ON_TOTAL_POINTS;
		oPanel.m_oVictimPanel = NewChild("VictimPanel", oPanel.m_oPanelDisplayRoot);
		VictimCategoryInfo oCategory = NewWidgets(NewUI<VictimCategoryInfo>("Category", oPanel.m_oVictimPanel));
		oCategory.m_oOverlayCat = NewWidgets(NewUI<OverlayTargetInfo>("Overlay", oCategory.gameObject));
		oCategory.m_oOverlayCat.m_oOverlayBoxCustom = NewTooltipBox(oCategory.m_oOverlayCat.gameObject, oGUI);
		NewWidgets(NewUI<VictimScareInfo>("Scare", oPanel.m_oVictimPanel));
		GaugeVictimScare oScare = NewWidgets(NewUI<GaugeVictimScare>("ScareGauge", oPanel.m_oVictimPanel));
		oScare.m_oTargetInfo = NewWidgets(NewUI<OverlayTargetInfo>("Overlay", oScare.gameObject));
		oScare.m_oTargetInfo.m_oOverlayBoxCustom = NewTooltipBox(oScare.m_oTargetInfo.gameObject, oGUI);
	}

	/// <summary>
	/// The printing press's panel (PressAdvertisingPanel, opened by the selected press): the
	/// print's duration and, in m_oPress, one print button a recipe of the press (CrafterDataBase's
	/// PRESS row), whose tap prints the advertising group of the recipe's index (Print takes the
	/// enum, which no editor event passes: wired here).
	/// </summary>
	static void BuildPressAdvertisingPanel(GameObject oGUI)
	{
		PressAdvertisingPanel oPanel = NewPanel<PressAdvertisingPanel>("PressAdvertisingPanel", oGUI);
		oPanel.m_oPress = NewChild("Press", oPanel.m_oPanelDisplayRoot);
		oPanel.m_oDurationGUI = NewWidgets(NewUI<DurationGUI>("Duration", oPanel.m_oPanelDisplayRoot));
		for (int i = 0; i < CrafterDataBase.Instance.Rows[ObjectOnMapType.PRESS]._ItemsCraft.Count; ++i)
		{
			VictimAdvertising.AdvertisingGroup eGroup = (VictimAdvertising.AdvertisingGroup)i;
			NewChild<Object2DInputEvent>("Print" + eGroup, oPanel.m_oPress).CallbackTap = o => oPanel.Print(eGroup);
		}
	}

	/// <summary>
	/// The slots of victim categories of an advert: each an icon, a count and a name under a slot
	/// object holding the category's tooltip (OverlayTargetInfo).
	/// </summary>
	static void NewVictimSlots(GameObject oParent, GameObject oGUI, out UnityEngine.UI.Image[] oIcons, out TMPro.TextMeshProUGUI[] oNumbers, out TMPro.TextMeshProUGUI[] oNames)
	{
		int iNbSlot = NbAdvertVictimSlots();
		oIcons = new UnityEngine.UI.Image[iNbSlot];
		oNumbers = new TMPro.TextMeshProUGUI[iNbSlot];
		oNames = new TMPro.TextMeshProUGUI[iNbSlot];
		for (int i = 0; i < iNbSlot; ++i)
		{
			OverlayTargetInfo oSlot = NewWidgets(NewUI<OverlayTargetInfo>("VictimSlot" + i, oParent));
			oSlot.m_oOverlayBoxCustom = NewTooltipBox(oSlot.gameObject, oGUI);
			oIcons[i] = NewUI<UnityEngine.UI.Image>("Icon", oSlot.gameObject);
			oNumbers[i] = NewUI<TMPro.TextMeshProUGUI>("Number", oSlot.gameObject);
			oNames[i] = NewUI<TMPro.TextMeshProUGUI>("Name", oSlot.gameObject);
		}
	}

	// ---------------------------------------------------------------------------------------------
	/// <summary>
	/// A tooltip's box (OverlayBoxSimpleText: a piece of interface with its text, hidden until
	/// shown) under oParent, kept inside the interface's window.
	/// </summary>
	static OverlayBoxSimpleText NewTooltipBox(GameObject oParent, GameObject oGUI)
	{
		OverlayBoxSimpleText oBox = NewWidgets(NewUI<OverlayBoxSimpleText>("OverlayBox", oParent));
		oBox.m_oWindowsRectransform = TooltipWindow(oGUI);
		return oBox;
	}

	/// <summary>
	/// The window of the interface the tooltips are kept inside (its size at the engine's
	/// default: the layout is art).
	/// </summary>
	static RectTransform TooltipWindow(GameObject oGUI)
	{
		Transform oWindow = oGUI.transform.Find("TooltipWindow");
		return oWindow != null ? (RectTransform)oWindow : NewChild("TooltipWindow", oGUI).AddComponent<RectTransform>();
	}
}
