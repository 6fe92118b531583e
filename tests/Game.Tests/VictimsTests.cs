using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The victims' jobs: lure victims (J28), suspicion and hunters (J29), merchant, phone and shop
/// (J30), invocation, training and revive (J31), played on the scene "InGame" as the start program
/// builds it, after a new game started from the main menu (StartChain).
/// </summary>
public class VictimsTests : ChainTests
{
	public VictimsTests() : base("victims", 8000)
	{
	}

	/// <summary>
	/// The game clock set iSeconds before the hour iHour of the first day.
	/// </summary>
	static void SetClockBefore(int iHour, float fSeconds)
	{
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.FIRST_DAY_TIME + DayNight.HourToInGameSecond(iHour) - fSeconds;
	}

	// J28: with a letter desk and a printing press built and letters in stock, the press selected
	// opens its panel, whose print button queues a newspaper that a monster of the communication
	// job prints: the newspaper is in the inventory and the beginner's advert objective is done
	// (its alert archived). With 4 newspapers more, the advert the player then clicks in the
	// advertising panel (NORMAL_1: 50 letters and 5 newspapers) shows its details with the confirm
	// button (the panel closed and opened again first); confirmed, it is carried to the letter box
	// by that monster, which spends them; at the day's pickup hour the mail goes out and the advert's
	// 8 victims (4 of the generic kind) arrive by the road and walk it (no attack is announced for
	// them). The pointer resting on an advert's victim slot shows the category's tooltip.
	[Fact]
	public void J28_TheConfirmedAdvertIsMailedAndItsVictimsArriveByTheRoad()
	{
		NewGame();
		EconomyTests.Bench<ObjectOnMapBuild>(ObjectOnMapType.PRESS_DESK);
		ObjectOnMapPress oPress = EconomyTests.Bench<ObjectOnMapPress>(ObjectOnMapType.PRESS);
		IntVector2 oStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		Inventory.m_sInventory.Drop(50, ObjectOnMapType.LETTER, oStart, 0f);
		// What a print needs, if the item table gives it anything.
		Inventory.m_sInventory.Drop(oPress.GetCraftReceip()[0].m_fCraftNeed, oStart);
		Monster.m_sMonsterActiveList.First().m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.COMMUNICATION, true);
		UserAlertManager.AlertMessage oObjective = UserAlertManager.m_sUserAlertManager.m_oAlertMessageObjectif.Single(a => a.m_eMessageTitle == LocalizeEnum.OBJECTIVE_PUBLISH_ADVERT);
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oPress.gameObject);
		Assert.True(PressAdvertisingPanel.m_oPressAdvertisingPanel.IsShown());
		Object2DInputEvent oPrint = PressAdvertisingPanel.m_oPressAdvertisingPanel.m_oPress.GetComponentsInChildren<Object2DInputEvent>().Single();
		oPrint.CallbackTap(oPrint);
		Assert.Equal(0, oPress.m_oReceipeQueueToCraft.Single().m_iCraftReceipeIndex);
		Fast();
		Assert.True(m_oChain.RunUntil(() => UserAlertManager.m_sUserAlertManager.m_oAlertMessageArchive.Contains(oObjective)));
		Assert.True(InInventory(ObjectOnMapType.NEWS_PAPER_ANYONE) > 0);
		Assert.Empty(oPress.m_oReceipeQueueToCraft);
		Inventory.m_sInventory.Drop(4, ObjectOnMapType.NEWS_PAPER_ANYONE, oStart, 0f);
		int iNewspapers = InInventory(ObjectOnMapType.NEWS_PAPER_ANYONE);
		EngineHost.Frame();

		AdvertisingPanel oPanel = Resources.FindObjectsOfTypeAll<AdvertisingPanel>().Single();
		oPanel.gameObject.SetActive(true);
		AdvertItem oItem = oPanel.m_oAdvertList.m_oItemList.Select(o => o.GetComponent<AdvertItem>()).First();
		Assert.Equal(13, oPanel.m_oAdvertList.m_oItemList.Count);
		Assert.False(oItem.m_oLocked.activeSelf);
		oPanel.ChangeViewedAd(AdvertisementType.EASY_1);
		OverlayTargetInfo oSlot = oItem.m_oVictimIcons[0].transform.parent.GetComponent<OverlayTargetInfo>();
		EngineHost.SetMouse(MapBuilderInteraction.m_sMapEditorInteraction.m_oGUICamera.WorldToScreenPoint(oSlot.m_o2DinpuEvent.transform.position));
		m_oChain.RunFrames(10);
		Assert.True(oSlot.m_oOverlayBoxCustom.gameObject.activeSelf);
		Assert.NotEmpty(oSlot.GetDynamicText());
		Assert.Equal(oSlot.GetDynamicText(), oSlot.m_oOverlayBoxCustom.m_oText.text);
		// Closed and opened again (activated, as above), the panel has its details hidden.
		oPanel.gameObject.SetActive(false);
		oPanel.gameObject.SetActive(true);
		Assert.False(oPanel.m_oRightAdvertPanel.activeSelf);
		AdvertItem oNormal1 = oPanel.m_oAdvertList.m_oItemList[(int)AdvertisementType.NORMAL_1 - 1].GetComponent<AdvertItem>();
		m_oChain.Click(oNormal1, "OnClick", "the advert NORMAL_1");
		AdvertDetailsPanel oDetails = oPanel.m_oRightAdvertPanel.GetComponent<AdvertDetailsPanel>();
		Assert.Equal(AdvertisementType.NORMAL_1, oPanel.m_oViewedAdvertisementType);
		Assert.True(oDetails.isActiveAndEnabled);
		Assert.True(oDetails.m_oConfirmButton.activeInHierarchy);
		m_oChain.Click(oPanel, "OnConfirmAd", "confirm the advert");
		oPanel.gameObject.SetActive(false);
		Assert.Equal(AdvertisementType.NORMAL_1, AdvertisingManager.m_sInstance.m_oCurrentAdvertisementType);
		Assert.True(AdvertisingManager.m_sInstance.CanSendAdvertising());

		Fast();
		Assert.True(m_oChain.RunUntil(() => AdvertisingManager.m_sInstance.IsAdvertMailed()));
		Assert.Equal(0, InInventory(ObjectOnMapType.LETTER));
		Assert.Equal(iNewspapers - 5, InInventory(ObjectOnMapType.NEWS_PAPER_ANYONE));

		SetClockBefore(13, 1f);
		Assert.True(m_oChain.RunUntil(() => !AdvertisingManager.m_sInstance.IsAdvertMailed()));
		Assert.Equal(1f, Time.timeScale);
		Fast();
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == 8));
		Victim[] oArrived = Victim.m_sVictimeActiveList.ToArray();
		Vector3[] vArrived = oArrived.Select(o => o.transform.position).ToArray();
		Assert.Equal(4, oArrived.Count(o => o.m_eVictimCategorie == VictimCategory.GENERIC));
		foreach (Victim oVictim in Victim.m_sVictimeActiveList)
		{
			Assert.IsType<TaskMissionWalkingRoad>(oVictim.m_oCharaterAI.m_oTaskPool.m_oCurrentMission);
		}
		m_oChain.RunFrames(30);
		Assert.Contains(oArrived, o => o.transform.position != vArrived[Array.IndexOf(oArrived, o)]);
		Assert.False(AttackAnnounced());
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// Whether the alert texts announce an attack.
	/// </summary>
	static bool AttackAnnounced()
	{
		return AlertTextManager.m_sInstance.m_oAnchor.GetComponentsInChildren<AlertTextGUI>().Any(o => o.m_oText.text == ScriptLocalization.ALERT_TEXT_ATTACK);
	}

	/// <summary>
	/// The victims of a wave of eTypes (no virgin, iNbRunAway that run away when scared), arrived
	/// by the road.
	/// </summary>
	Victim[] SendWave(int iNbRunAway, params CharacterType[] eTypes)
	{
		VictimWaveManager.m_sVictimWaveManager.SendVictimWave(eTypes, 0, iNbRunAway, 0, 0f);
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == eTypes.Length));
		return Victim.m_sVictimeActiveList.ToArray();
	}

	// J28: a victim killed (here by the cheat code that kills every victim) leaves its head and
	// body on the map and its loot (a geek: its gold, and, on a roll of 50%, processors), counts
	// for the kills, raises the town's suspicion by the kill outside the mansion, and the Evil
	// League calls the villain to sign its contract at the next dawn.
	[Fact]
	public void J28_AKilledVictimCountsForTheKillsTheTownAndTheEvilLeague()
	{
		NewGame();
		Victim oGeek = SendWave(0, CharacterType.GEEK).Single();
		Assert.Equal(CharacterType.GEEK, oGeek.m_eCharacterType);

		// A seed whose loot roll drops the processors.
		UnityEngine.Random.InitState(9);
		StartChain.Find<CheatCode>().DoCheatCode(CheatCode.CheatCodeType.killeveryvictim);
		EngineHost.Frame();
		Assert.False(oGeek.isActiveAndEnabled);
		Assert.Equal(1, KillManager.m_sKillManager.m_iNbKillVictim);
		Assert.Equal(10, InInventory(ObjectOnMapType.PROCESSOR));
		Assert.Equal(2, ObjectOnMap.m_oObjectOnMapList.Count(o => o is ObjectOnMapBodyPart && o.isActiveAndEnabled));
		Assert.InRange(SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel, 29f, SuspicionManager.m_sSuspicionManager.m_fSuspicionIncreadOnKillOutside);

		Assert.DoesNotContain(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.eAlertMessageType == AlertMessageType.EVIL_CONTRACT);
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.DayToInGameSecond(1f) + DayNight.FIRST_DAY_TIME - 1f;
		m_oChain.RunFrames(70);
		Assert.Contains(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.eAlertMessageType == AlertMessageType.EVIL_CONTRACT);
		Assert.Empty(EngineHost.Errors);
	}

	// J28: victims that run away when scared flee the map; the town hears of a scared victim that
	// escaped (its suspicion rises), not of a dog.
	[Fact]
	public void J28_AScaredVictimThatEscapesRaisesTheTownsSuspicionButADogDoesNot()
	{
		NewGame();
		Victim[] oVictims = SendWave(2, CharacterType.VICTIM_BASIC, CharacterType.DOG);
		foreach (Victim oVictim in oVictims)
		{
			oVictim.AddScare(Victim.ScareType.SEE_MONSTER);
			Assert.True(oVictim.IsScared());
		}
		Fast();
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == 0));
		Assert.InRange(SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel, 40f, SuspicionManager.m_sSuspicionManager.m_fSuspicionIncreadOnEscape);
		Assert.Equal(0, KillManager.m_sKillManager.m_iNbKillVictim);
		Assert.Empty(EngineHost.Errors);
	}

	// J29: with the scene's suspicion tiers, an escaped victim (50 each) raises the town's
	// suspicion; past the attack threshold (half the maximum, 500: the eleventh escape) an advert
	// brings half its victims and, when the events' timer next fires, the villagers' attack
	// happens: its two villagers (a fork, a torch) arrive by the road armed on a mission to
	// attack the mansion, the alerts announce the attack and the interface marks where it
	// begins. Meanwhile suspicion decays (30 a day), and the save keeps it as "SuspicionLevel".
	[Fact]
	public void J29_PastTheAttackThresholdTheVillagersComeToAttackTheMansion()
	{
		NewGame();
		SuspicionManager oSuspicion = SuspicionManager.m_sSuspicionManager;
		Assert.Equal(3, AdvertisingManager.m_sInstance.NbVictimsWithMalusBonus(AdvertisementType.EASY_2));
		Victim oVictim = SendWave(0, CharacterType.VICTIM_BASIC).Single();
		Selected(oVictim, true);
		int iEscapes = 0;
		while (!oSuspicion.MaxSuspicionAttack())
		{
			oSuspicion.VictimEscape(oVictim);
			++iEscapes;
		}
		Assert.Equal(11, iEscapes);
		Assert.Equal(550f, oSuspicion.m_fSuspicionLevel);
		oVictim.gameObject.SetActive(false);
		Assert.Equal(2, AdvertisingManager.m_sInstance.NbVictimsWithMalusBonus(AdvertisementType.EASY_2));

		GameEvent oVillagers = GameEventManager.m_sInstance.transform.Find("EventHunterGroupVillager").GetComponent<GameEvent>();
		Assert.True(m_oChain.RunUntil(() =>
		{
			GameEventManager.m_sInstance.m_fTimeLeftBeforeNextEvent = 0f;
			return oVillagers.m_bHasHappen;
		}));
		Fast();
		Assert.True(m_oChain.RunUntil(() => Hunter.m_sHunter.Count == 2 && Hunter.m_sHunter.All(h => h.m_oCharaterAI.m_oTaskPool.m_oCurrentMission != null)));
		Assert.Equal(new[] { CharacterType.VILLAGER_FLAME, CharacterType.VILLAGER_FORK }, Hunter.m_sHunter.Select(h => h.m_eCharacterType).OrderBy(e => e));
		foreach (Hunter oHunter in Hunter.m_sHunter)
		{
			Assert.IsType<TaskMissionAttackingMansionDurationOrKill>(oHunter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission);
			Assert.Equal(oHunter.m_eCharacterType == CharacterType.VILLAGER_FORK ? ObjectOnMapType.WEAPON_FORK : ObjectOnMapType.TORCH, oHunter.m_oCharacterEquipementSlots.GetEquipementInSlotOfType(EquipementSlotType.WEAPON_SLOT).GetObjectOnMapAttach().GetObjectOnMapType());
		}
		Assert.True(AttackAnnounced());
		Selected(Hunter.m_sHunter[0], false);
		m_oChain.RunFrames(60);
		Assert.True(AttackWarningPanel.m_sInstance.m_oGUIFollowIngame.gameObject.activeSelf);
		float fLevel = oSuspicion.m_fSuspicionLevel;
		Assert.InRange(fLevel, 540f, 549f);

		Assert.True(m_oChain.Save("J29"));
		JObject oSave = JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile));
		Assert.Equal(fLevel, (float)oSave["PlayerfloatSave"].Single(o => (string)o["Key"] == "SuspicionLevel")["Value"], 1);
		Assert.Empty(EngineHost.Errors);
	}

	/// <summary>
	/// oCharacter alone selected: NonMonsterPanel shows its name and life, and its victims' part
	/// for a victim only.
	/// </summary>
	static void Selected(Character oCharacter, bool bVictim)
	{
		MapBuilderInteraction.m_sMapEditorInteraction.ClearSelection();
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oCharacter.gameObject);
		NonMonsterPanel oPanel = NonMonsterPanel.m_sNonMonsterPanel;
		Assert.True(oPanel.IsShown());
		Assert.Equal(bVictim, oPanel.m_oVictimPanel.activeSelf);
		Assert.Equal(oCharacter.GetName(), oPanel.GetComponentInChildren<MonsterHeaderInfo>().m_oTextName.text);
		Assert.Equal((int)oCharacter.m_oCharacterVital.m_fLife + "/" + (int)oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue(), oPanel.GetComponentInChildren<GaugeLife>().m_oTextPoint.text);
	}

	/// <summary>
	/// The map object of type eType standing on the map, once one stands there.
	/// </summary>
	T OnMap<T>(ObjectOnMapType eType) where T : ObjectOnMap
	{
		Assert.True(m_oChain.RunUntil(() => ObjectOnMap.m_oObjectOnMapListByType.ContainsKey(eType) && ObjectOnMap.m_oObjectOnMapListByType[eType].Count > 0));
		return (T)ObjectOnMap.m_oObjectOnMapListByType[eType][0];
	}

	// J30: the phone built and selected shows its panel, a line a merchant to call; the call to
	// the food merchant brings its van a day later, which stops on the road in front of the
	// mansion. Selected, it opens the shop: its goods (at the item table's gold values) and a
	// victim for sale. Five bones are bought: the gold is spent, the bones dropped by the van;
	// the victim bought stands on the map, held in its cocoon. The sell tab lists the team's food
	// (the food merchant buys food): a bone sold pays its value at the merchant's liked rate, a
	// sale on or not.
	[Fact]
	public void J30_TheMerchantCalledByPhoneSellsItsGoodsAndAVictim()
	{
		NewGame();
		ObjectOnMap oPhone = EconomyTests.Bench<ObjectOnMapBuild>(ObjectOnMapType.PHONE);
		Inventory.m_sInventory.Drop(600, ObjectOnMapType.GOLD, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		EngineHost.Frame();
		int iGold = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD);
		int iBones = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.FOOD_BONE);

		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oPhone.gameObject);
		Assert.True(PhonePanel.m_sPhonePanel.IsShown());
		PhoneItem[] oCalls = PhonePanel.m_sPhonePanel.GetComponentsInChildren<PhoneItem>();
		Assert.Equal(3, oCalls.Length);
		m_oChain.Click(oCalls.Single(o => o.m_oPhoneTitle.text == "GUI_OBJECT_TITLE_MARCHAND_FOOD"), "OnClick", "call the food merchant");
		MapBuilderInteraction.m_sMapEditorInteraction.UnselectGameObject(oPhone.gameObject);
		Assert.False(PhonePanel.m_sPhonePanel.IsShown());
		Assert.Contains(UserAlertManager.m_sUserAlertManager.m_oAlertMessage, o => o.eAlertMessageType == AlertMessageType.MARCHAND_ARRIVING);

		Time.timeScale = 40f;
		ObjectOnMapMarchand oMarchand = OnMap<ObjectOnMapMarchand>(ObjectOnMapType.MARCHAND_FOOD);
		Assert.True(DayNight.m_sDayNight.GetTotalNbHour() >= DayNight.I_HOUR_PER_DAY);
		Time.timeScale = 5f;
		int iStop = (int)(oMarchand.GetRoadProgressionStop() * GridMap.m_sGridMap.m_iNbWidthSubdiv);
		Assert.True(m_oChain.RunUntil(() => oMarchand.m_oGridPosition.x == iStop || oMarchand.m_oGridPosition.x == GridMap.m_sGridMap.m_iNbWidthSubdiv - 1 - iStop));

		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oMarchand.gameObject);
		MarchandShop oShop = ShopManager.m_sInstance.m_oMarchandShop;
		Assert.True(oShop.IsShown());
		MarchandShopItem[] oGoods = oShop.m_oGoodsDisplayList.m_oMarchandShopItemList.ToArray();
		MarchandShopItem oBones = oGoods.Single(o => (o.m_oMarchandShopItemData as MarchandShopItemDataObject)?.m_oObjectType == ObjectOnMapType.FOOD_BONE);
		int iBonePrice = ItemsDataBase.Instance.Rows[ObjectOnMapType.FOOD_BONE]._GoldValue;
		Assert.True(iBonePrice > 1);
		Assert.Equal(iBonePrice, oBones.m_oMarchandShopItemData.m_oPrice.GetNbOnjectOnMap(ObjectOnMapType.GOLD));
		m_oChain.Click(oBones, "OnSelect", "the bones");
		for (int i = 0; i < 4; ++i) m_oChain.Click(oShop.m_oMarchandShopItemDesc, "Add", "+1");
		Assert.Equal(5 * iBonePrice, oShop.m_oGoodsDisplayList.m_oCraftListTotal.GetNbOnjectOnMap(ObjectOnMapType.GOLD));
		m_oChain.Click(oShop, "Buy", "buy");
		EngineHost.Frame();
		iGold -= 5 * iBonePrice;
		Assert.Equal(iGold, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Assert.Equal(iBones + 5, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.FOOD_BONE));

		// A sale lowers the merchant's prices, not what he pays for the team's goods.
		ShopManager.m_sInstance.m_fItemDiscount = 0.5f;
		MarchandShopItem oVictim = oGoods.Single(o => o.m_oMarchandShopItemData is MarchandShopItemDataCharacterVictim);
		int iVictimPrice = VictimCatDataBase.Instance.Rows[Victim.GetVictimCat(((MarchandShopItemDataCharacterVictim)oVictim.m_oMarchandShopItemData).m_oCharacterType)]._CatPrice;
		m_oChain.Click(oVictim, "OnSelect", "the victim");
		Assert.Equal(iVictimPrice, oShop.m_oGoodsDisplayList.m_oCraftListTotal.GetNbOnjectOnMap(ObjectOnMapType.GOLD));
		m_oChain.Click(oShop, "Buy", "buy");
		EngineHost.Frame();
		iGold -= iVictimPrice;
		Assert.Equal(iGold, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Victim oBought = Victim.m_sVictimeActiveList.Single();
		Assert.Equal(Character.CharacterSituation.ON_MAP, oBought.GetSituation());
		Assert.True(oBought.m_oCharacterVital.m_fCocconTimeLeft > 0f);
		m_oChain.Click(oShop, "OnSelectSellTab", "sell");
		Assert.Contains(oShop.m_oGoodsDisplayList.m_oDataList, o => ((MarchandShopItemDataObject)o).m_oObjectType == TeamFood());
		MarchandShopItem oSold = oShop.m_oGoodsDisplayList.m_oMarchandShopItemList.Single(o => ((MarchandShopItemDataObject)o.m_oMarchandShopItemData).m_oObjectType == ObjectOnMapType.FOOD_BONE);
		int iOffer = oSold.m_oMarchandShopItemData.m_oPrice.GetNbOnjectOnMap(ObjectOnMapType.GOLD);
		Assert.Equal(Mathf.RoundToInt(iBonePrice * MarchandDataBase.Instance.Rows[MarchandType.MARCHAND_FOOD]._BuyingLikedItemPercentage), iOffer);
		m_oChain.Click(oSold, "OnSelect", "a bone to sell");
		m_oChain.Click(oShop, "Sell", "sell");
		EngineHost.Frame();
		Assert.Equal(iGold + iOffer, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		Assert.Equal(iBones + 4, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.FOOD_BONE));
		Assert.Empty(EngineHost.Errors);
	}

	// J30: the monsters' merchant (its event, as the events' timer fires it) drives up; selected,
	// it offers its monsters in the characters' panel beside the team: one bought (its gold value
	// spent) joins the team and, confirmed, stands by the van with its food dropped there.
	[Fact]
	public void J30_AMonsterBoughtFromTheMonstersMerchantJoinsTheTeam()
	{
		NewGame();
		TeamSlotManager.m_sInstance.m_iNbTotalSlot++;
		Inventory.m_sInventory.Drop(5000, ObjectOnMapType.GOLD, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		EngineHost.Frame();
		int iGold = Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD);
		int iNbMonster = Monster.m_sMonsterActiveList.Count;

		GameEventManager.m_sInstance.transform.Find("EventMarchandMonster").GetComponent<GameEventMarchand>().Happen();
		ObjectOnMapMarchand oMarchand = OnMap<ObjectOnMapMarchand>(ObjectOnMapType.MARCHAND_MONSTER);
		Fast();
		m_oChain.RunFrames(60);
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oMarchand.gameObject);
		ChooseCharacterPanel oPanel = ShopManager.m_sInstance.m_oChooseCharacterPanel;
		Assert.True(oPanel.IsShown());
		Assert.Equal(MarchandDataBase.Instance.Rows[MarchandType.MONSTER_MARCHAND]._NbMonster, oPanel.m_oMonsterListChoices.NbMonsterInList());
		Assert.Equal(iNbMonster, oPanel.m_oMonsterListTeam.NbMonsterInList());

		Monster oMonster = (Monster)oPanel.m_oMonsterListChoices.GetCharacterList().First();
		oPanel.m_oMonsterListChoices.Select(oMonster);
		int iPrice = MonsterDataBase.Instance.Rows[oMonster.m_eCharacterType]._GoldValue;
		m_oChain.Click(oPanel, "OnTakeTeamSelection", "buy");
		Assert.Equal(iGold - iPrice, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.GOLD));
		m_oChain.Click(oPanel, "OnConfirm", "confirm");
		m_oChain.RunFrames(10);

		Assert.False(oPanel.IsShown());
		Assert.Equal(iNbMonster + 1, Monster.m_sMonsterActiveList.Count);
		Assert.Equal(Character.CharacterSituation.ON_MAP, oMonster.GetSituation());
		Assert.True(Vector3.Distance(oMarchand.GetCenterWorldPos(), oMonster.transform.position) < 2f * Scenes.F_CELL_SIZE);
		Assert.Empty(EngineHost.Errors);
	}

	// J31: a monster given the training job trains at the dummy built for it until it gains a
	// fight level (XP_FIGHT_NB_POINT_UNLOCKED_PER_LEVEL points to spend); selected, it shows in
	// the monster panel, whose button opens the fight points' panel for it: two points go to
	// strength and one to stamina; OK adds them (strength +2, more stamina) and the level's points
	// are assigned.
	[Fact]
	public void J31_TrainingGivesFightPointsTheFightPointsPanelSpends()
	{
		NewGame();
		EconomyTests.Bench<ObjectOnMapBuild>(ObjectOnMapType.TRAINING_BASIC);
		Monster oMonster = Monster.m_sMonsterActiveList.First();
		oMonster.m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.TRAINING, true);
		Time.timeScale = 100f;
		Assert.True(m_oChain.RunUntil(() => oMonster.m_oCharacterVital.m_iNbFightXPPointLeft > 0));
		Assert.True(oMonster.m_oCharacterVital.m_bNeedToAssignFightXPPoint);
		int iPoints = oMonster.m_oCharacterVital.m_iNbFightXPPointLeft;
		Assert.Equal((int)GamePlayDataBase.Instance.XP_FIGHT_NB_POINT_UNLOCKED_PER_LEVEL._ValueF, iPoints);
		Time.timeScale = 0f;

		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oMonster.gameObject);
		Assert.True(MonsterPanel.m_sMonsterPanel.IsShown());
		m_oChain.Click(MonsterPanel.m_sMonsterPanel, "AssignProgressionPoint", "fight points");
		FightXPPointPanel oPanel = MonsterPanel.m_sMonsterPanel.m_oFightXPPointPanel;
		Assert.True(oPanel.IsShown());
		AttributDisplay oStrength = oPanel.GetComponentsInChildren<AttributDisplay>().First();
		int iStrength = oMonster.m_oCharacterCarac.m_oStrength.GetIntValue();
		float fStamina = oMonster.m_oCharacterCarac.m_fMaxStamina.GetFloatValue();
		m_oChain.Click(oStrength, "OnAddPoint", "+ strength");
		m_oChain.Click(oStrength, "OnAddPoint", "+ strength");
		m_oChain.Click(oPanel.GetComponentInChildren<FightXPPointStamina>(), "OnAddPoint", "+ stamina");
		Assert.Equal(iPoints - 3, oMonster.m_oCharacterVital.m_iNbFightXPPointLeft);
		Assert.Equal(iStrength, oMonster.m_oCharacterCarac.m_oStrength.GetIntValue());
		m_oChain.Click(oPanel, "OnOk", "OK");

		Assert.False(oPanel.IsShown());
		Assert.Equal(iStrength + 2, oMonster.m_oCharacterCarac.m_oStrength.GetIntValue());
		Assert.True(oMonster.m_oCharacterCarac.m_fMaxStamina.GetFloatValue() > fStamina);
		Assert.Equal(1, oMonster.m_oCharacterVital.m_iNbXPPointToMaxStamina);
		Assert.False(oMonster.m_oCharacterVital.m_bNeedToAssignFightXPPoint);
		Assert.Empty(EngineHost.Errors);
	}

	// J31: the fight points' panel of a Frankenstein monster buys its earthquake and both its
	// upgrades; OK applies them: the second one's 5 points of damage go to the earthquake's hit,
	// the close combat hit stays.
	[Fact]
	public void J31_TheFightPointsPanelsEarthquakeUpgradesRaiseTheEarthquakesHit()
	{
		NewGame();
		Monster oMonster = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CharacterType.FRANKENSTEIN_MONSTER, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition), true).GetComponent<Monster>();
		m_oChain.RunFrames(10);
		CharacterAI.PowerItemLockableUpgradable oEarthquake = (CharacterAI.PowerItemLockableUpgradable)oMonster.m_oCharaterAI.m_oPowerItemList[1];
		EffectOn_Hit oEarthquakeHit = (EffectOn_Hit)(oEarthquake.m_oTask as TaskOrderPower).GetEffectOnTarget();
		EffectOn_Hit oCloseCombatHit = (EffectOn_Hit)((oMonster.m_oCharaterAI.m_oPowerItemList[0].m_oTask as TaskOrderPower).GetEffectOnTarget() as EffectOn_Multi).m_oEffectOn_List[0];
		float fEarthquakeHit = oEarthquakeHit.m_fHit, fCloseCombatHit = oCloseCombatHit.m_fHit;
		Assert.True(oEarthquake.IsLocked());
		oMonster.m_oCharacterVital.m_iNbFightXPPointLeft = 100;

		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oMonster.gameObject);
		m_oChain.Click(MonsterPanel.m_sMonsterPanel, "AssignProgressionPoint", "fight points");
		FightXPPointPanel oPanel = MonsterPanel.m_sMonsterPanel.m_oFightXPPointPanel;
		FightXPPointUnlock[] oLevels = oPanel.GetComponentsInChildren<FightXPPointUnlock>().Where(o => o.oActionIconButtonUpgrade.GetActionItemForDescription() == oEarthquake).ToArray();
		Assert.Equal(3, oLevels.Length);
		foreach (FightXPPointUnlock oLevel in oLevels)
		{
			m_oChain.Click(oLevel, "OnClick", "earthquake level");
		}
		m_oChain.Click(oPanel, "OnOk", "OK");

		Assert.Equal(2, oEarthquake.m_iLevelUpgraded);
		Assert.Equal(fEarthquakeHit + 5f, oEarthquakeHit.m_fHit);
		Assert.Equal(fCloseCombatHit, oCloseCombatHit.m_fHit);
		Assert.Empty(EngineHost.Errors);
	}

	// J31: the invocation circle's formula is the scene's (the undead, for 5 bones, in an hour).
	// Selected, the circle shows its formulas; the one chosen starts (the panel shows it in
	// progress); a monster of the team brings the bones to the circle and invokes until the hour
	// is over; the circle, selected again, offers three of the formula's monsters; the one chosen
	// appears at the circle five seconds later.
	[Fact]
	public void J31_TheInvocationCircleOffersMonstersTheChosenOneAppears()
	{
		NewGame();
		ObjectOnMapInvocation oCircle = EconomyTests.Bench<ObjectOnMapInvocation>(ObjectOnMapType.INVOCATION);
		Invocation oFormulaData = Assert.Single(oCircle.m_iInvocationList);
		int iBones = oFormulaData.m_oNeeds.GetNbOnjectOnMap(ObjectOnMapType.FOOD_BONE);
		Inventory.m_sInventory.Drop(iBones, ObjectOnMapType.FOOD_BONE, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		EngineHost.Frame();
		int iBonesBefore = InInventory(ObjectOnMapType.FOOD_BONE);
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oCircle.gameObject);
		InvocationPanel oPanel = InvocationPanel.m_sInvocationPanel;
		Assert.True(oPanel.IsShown());
		InvocationFormulaGUI oFormula = Assert.Single(oPanel.m_oInvocationListRoot.GetComponentsInChildren<InvocationFormulaGUI>());
		m_oChain.Click(oFormula, "OnClick", "the formula");
		Assert.Same(oCircle.m_iInvocationList[0], oCircle.GetCurrentInvocation());
		Assert.True(oPanel.m_oInvoquingInProgress.activeSelf);

		Assert.True(m_oChain.RunUntil(() => oCircle.m_fInvocationProgression > 0f));
		Assert.False(oCircle.m_bInvocationDoneWaitingChoosingMonster);
		Assert.True(m_oChain.RunUntil(() => oCircle.m_bInvocationDoneWaitingChoosingMonster));
		Assert.True(oPanel.m_oMonsterCVListRoot.activeSelf);
		MapBuilderInteraction.m_sMapEditorInteraction.UnselectGameObject(oCircle.gameObject);
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oCircle.gameObject);
		Assert.Equal(iBonesBefore - iBones, InInventory(ObjectOnMapType.FOOD_BONE));
		CharacterCV[] oOffers = oPanel.m_oMonsterCVListRoot.GetComponentsInChildren<CharacterCV>();
		Assert.Equal(3, oOffers.Length);
		int iNbMonster = Monster.m_sMonsterActiveList.Count;
		CharacterType eChosen = oCircle.m_oMonsterInvoke[1];
		Assert.Contains(eChosen, oFormulaData.m_oCharacterTypeInvoc);
		m_oChain.Click(oOffers[1], "OnClick", "the second monster");
		Assert.False(oPanel.IsShown());
		m_oChain.RunFrames(290);
		Assert.Equal(iNbMonster, Monster.m_sMonsterActiveList.Count);
		m_oChain.RunFrames(20);
		Monster oInvoked = Assert.Single(Monster.m_sMonsterActiveList, m => m.m_eCharacterType == eChosen && Vector3.Distance(m.transform.position, oCircle.GetCenterWorldPos()) < 1f);
		Assert.True(oInvoked.m_oCharaterAI.IsControlled());
		Assert.Empty(EngineHost.Errors);
	}

	// J31: a monster of the team that dies (here the tyre: the body part table has rows for its
	// head and body only among the monsters) leaves a grave where it fell; selected, the grave's
	// panel names it and asks the revive's evilium; confirmed, the evilium is spent and the
	// monster comes back from the grave under the same name, with its life back.
	[Fact]
	public void J31_ADeadMonsterRevivedAtItsGraveComesBack()
	{
		NewGame();
		Monster oTyre = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CharacterType.TYRE, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition), true).GetComponent<Monster>();
		m_oChain.RunFrames(10);
		string sName = oTyre.GetName();
		int iNbMonster = Monster.m_sMonsterActiveList.Count;
		oTyre.m_oCharacterVital.m_fLife = 0f;
		m_oChain.RunFrames(10);
		Assert.Equal(iNbMonster - 1, Monster.m_sMonsterActiveList.Count);
		ObjectOnMapCemetary oGrave = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.CEMETARY].Cast<ObjectOnMapCemetary>().Single(c => c.m_oReviveData != null);

		int iCost = (int)GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF;
		RulesManager.m_sInstance.m_iNbEvilium += iCost + 5;
		MapBuilderInteraction.m_sMapEditorInteraction.SelectGameObject(oGrave.gameObject);
		Assert.True(TombstonePanel.m_sTombstonePanel.IsShown());
		Assert.Equal(sName, TombstonePanel.m_sTombstonePanel.m_oMonsterNameText.text);
		m_oChain.Click(TombstonePanel.m_sTombstonePanel, "OnConfirm", "revive");
		m_oChain.RunFrames(10);

		Assert.Equal(5, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.False(oGrave.isActiveAndEnabled);
		Monster oRevived = Assert.Single(Monster.m_sMonsterActiveList, m => m.m_eCharacterType == CharacterType.TYRE);
		Assert.Equal(sName, oRevived.GetName());
		Assert.Equal(oRevived.m_oCharacterCarac.m_fFullLife.GetFloatValue(), oRevived.m_oCharacterVital.m_fLife);
		Assert.True(oRevived.m_oCharaterAI.IsControlled());
		Assert.Empty(EngineHost.Errors);
	}

	// J31: the revive prompt's "yes" (ReviveData.OnOkRevive) spends the revive's evilium once, as
	// the grave's panel does, and brings the monster back.
	[Fact]
	public void J31_AcceptingTheRevivePromptSpendsTheEvilium()
	{
		NewGame();
		Monster oTyre = CharacterSpawn.m_sCharacterSpawn.SpawnMonster(CharacterType.TYRE, GridMap.m_sGridMap.GetCenterCell(GridMap.m_sGridMap.m_oCharacterStartPosition), true).GetComponent<Monster>();
		m_oChain.RunFrames(10);
		oTyre.m_oCharacterVital.m_fLife = 0f;
		m_oChain.RunFrames(10);
		ObjectOnMapCemetary oGrave = ObjectOnMap.m_oObjectOnMapListByType[ObjectOnMapType.CEMETARY].Cast<ObjectOnMapCemetary>().Single(c => c.m_oReviveData != null);
		int iCost = Mathf.RoundToInt(GamePlayDataBase.Instance.I_REVIVE_EVILIUM_COST._ValueF);
		RulesManager.m_sInstance.m_iNbEvilium += iCost + 5;
		oGrave.m_oReviveData.OnOkRevive();
		m_oChain.RunFrames(10);

		Assert.Equal(5, RulesManager.m_sInstance.m_iNbEvilium);
		Assert.Equal(5, Inventory.m_sInventory.GetObjectTypeList()[ObjectOnMapType.EVILIUM]);
		Assert.Single(Monster.m_sMonsterActiveList, m => m.m_eCharacterType == CharacterType.TYRE);
		Assert.Empty(EngineHost.Errors);
	}
}
