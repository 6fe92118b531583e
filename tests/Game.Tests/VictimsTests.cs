using System;
using System.IO;
using System.Linq;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The victims' jobs: lure victims (J28), suspicion and hunters (J29), merchant, phone and shop
/// (J30), invocation, training and revive (J31), played on the scene "InGame" as the start program
/// builds it, after a new game started from the main menu (StartChain).
/// </summary>
public class VictimsTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "victims-" + Guid.NewGuid().ToString("N"));
	readonly StartChain m_oChain = new StartChain(null);
	readonly ITestOutputHelper m_oOut;

	public VictimsTests(ITestOutputHelper oOut)
	{
		m_oOut = oOut;
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
	}

	void NewGame()
	{
		m_oChain.m_iFrameLimit = 8000;
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu(), string.Join("\n", EngineHost.Errors));
		Assert.True(m_oChain.NewGame(), string.Join("\n", EngineHost.Errors));
	}

	/// <summary>
	/// A building of type eType put on the map at the start cell shifted by (iX, iY), built.
	/// </summary>
	static ObjectOnMap Build(ObjectOnMapType eType, int iX, int iY)
	{
		IntVector2 vStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		ObjectOnMap oObject = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)eType).GetComponent<ObjectOnMap>();
		oObject.SetOnMap(GridMap.m_sGridMap.GetCenterCell(new IntVector2(vStart.x + iX, vStart.y + iY)));
		oObject.GetComponent<ObjectOnMapBuild>().ForceBuildFinished();
		return oObject;
	}

	/// <summary>
	/// The game clock set iSeconds before the hour iHour of the first day.
	/// </summary>
	static void SetClockBefore(int iHour, float fSeconds)
	{
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.FIRST_DAY_TIME + DayNight.HourToInGameSecond(iHour) - fSeconds;
	}

	void Fast()
	{
		m_oChain.Click(StartChain.Find<SpeedMenu>(), "AccelerateFast", "fast");
	}

	// J28: with a letter desk built and letters in stock, the advert the player confirms in the
	// advertising panel is carried to the letter box by a monster of the communication job, which
	// spends the letters; at the day's pickup hour the mail goes out and, two hours later, the
	// advert's victims (two of the generic kind) arrive by the road and walk it.
	[Fact]
	public void J28_TheConfirmedAdvertIsMailedAndItsVictimsArriveByTheRoad()
	{
		NewGame();
		Build(ObjectOnMapType.PRESS_DESK, 3, 3);
		Inventory.m_sInventory.Drop(5, ObjectOnMapType.LETTER, GridMap.m_sGridMap.m_oCharacterStartPosition, 0f);
		EngineHost.Frame();

		AdvertisingPanel oPanel = Resources.FindObjectsOfTypeAll<AdvertisingPanel>().Single();
		oPanel.gameObject.SetActive(true);
		AdvertItem oItem = oPanel.m_oAdvertList.m_oItemList.Select(o => o.GetComponent<AdvertItem>()).First();
		Assert.Equal(13, oPanel.m_oAdvertList.m_oItemList.Count);
		Assert.False(oItem.m_oLocked.activeSelf);
		oPanel.ChangeViewedAd(AdvertisementType.EASY_1);
		m_oChain.Click(oPanel, "OnConfirmAd", "confirm the advert");
		oPanel.gameObject.SetActive(false);
		Assert.Equal(AdvertisementType.EASY_1, AdvertisingManager.m_sInstance.m_oCurrentAdvertisementType);
		Assert.True(AdvertisingManager.m_sInstance.CanSendAdvertising());

		Monster.m_sMonsterActiveList.First().m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.COMMUNICATION, true);
		Fast();
		Assert.True(m_oChain.RunUntil(() => AdvertisingManager.m_sInstance.IsAdvertMailed()));
		Assert.Equal(0, Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.LETTER));

		SetClockBefore(13, 1f);
		Assert.True(m_oChain.RunUntil(() => !AdvertisingManager.m_sInstance.IsAdvertMailed()));
		Assert.Equal(1f, Time.timeScale);
		Fast();
		Assert.True(m_oChain.RunUntil(() => Victim.m_sVictimeActiveList.Count == 2));
		foreach (Victim oVictim in Victim.m_sVictimeActiveList)
		{
			Assert.Equal(VictimCategory.GENERIC, oVictim.m_eVictimCategorie);
			Assert.IsType<TaskMissionWalkingRoad>(oVictim.m_oCharaterAI.m_oTaskPool.m_oCurrentMission);
		}
		Assert.Empty(EngineHost.Errors);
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
	// body on the map, counts for the kills, raises the town's suspicion by the kill outside the
	// mansion, and the Evil League calls the villain to sign its contract at the next dawn.
	[Fact]
	public void J28_AKilledVictimCountsForTheKillsTheTownAndTheEvilLeague()
	{
		NewGame();
		Victim oDog = SendWave(0, CharacterType.DOG).Single();
		Assert.Equal(CharacterType.DOG, oDog.m_eCharacterType);

		StartChain.Find<CheatCode>().DoCheatCode(CheatCode.CheatCodeType.killeveryvictim);
		EngineHost.Frame();
		Assert.False(oDog.isActiveAndEnabled);
		Assert.Equal(1, KillManager.m_sKillManager.m_iNbKillVictim);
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

	// J29: the town's suspicion tiers are scene data the scripts do not give: here (test data) a
	// bonus below 0, none up to 500, half the victims up to 1000, the villagers' attack above 500;
	// the villagers' group holds two villagers with forks.
	static void SetSuspicionTiersAndVillagers()
	{
		SuspicionManager.m_sSuspicionManager.m_oSuspicionBonusMalus = new[]
		{
			new SuspicionManager.SuspicionBonusMalus { m_fTopThreshold = 0f, m_iBonusMalusNbVictims = 1.5f },
			new SuspicionManager.SuspicionBonusMalus { m_fTopThreshold = 500f, m_iBonusMalusNbVictims = 1f },
			new SuspicionManager.SuspicionBonusMalus { m_fTopThreshold = 1000f, m_iBonusMalusNbVictims = 0.5f },
		};
		GameObject oVillagers = GameEventManager.m_sInstance.transform.Find("EventHunterGroupVillager").gameObject;
		for (int i = 0; i < 2; ++i)
		{
			GameEventGroupCharacterPos oPos = Scenes.NewChild<GameEventGroupCharacterPos>("Villager" + i, oVillagers);
			oPos.m_oArriving = new CharacterArriving { m_oCharacterType = CharacterType.VILLAGER_FORK };
			oPos.transform.localPosition = new Vector3(0f, i * Scenes.F_CELL_SIZE, 0f);
		}
	}

	// J29: suspicion raised past the attack threshold halves the victims an advert brings and,
	// when the events' timer next fires, the villagers' attack happens: its two villagers arrive
	// by the road armed with their forks on a mission to attack the mansion, the interface marks
	// where the attack begins. Meanwhile suspicion decays (30 a day), and the save keeps it as
	// "SuspicionLevel".
	[Fact]
	public void J29_PastTheAttackThresholdTheVillagersComeToAttackTheMansion()
	{
		NewGame();
		SetSuspicionTiersAndVillagers();
		SuspicionManager oSuspicion = SuspicionManager.m_sSuspicionManager;
		Assert.Equal(3, AdvertisingManager.m_sInstance.NbVictimsWithMalusBonus(AdvertisementType.EASY_2));
		oSuspicion.AddSuspicion("test", 600f, Vector3.zero);
		Assert.Equal(600f, oSuspicion.m_fSuspicionLevel);
		Assert.True(oSuspicion.MaxSuspicionAttack());
		Assert.Equal(2, AdvertisingManager.m_sInstance.NbVictimsWithMalusBonus(AdvertisementType.EASY_2));

		GameEvent oVillagers = GameEventManager.m_sInstance.transform.Find("EventHunterGroupVillager").GetComponent<GameEvent>();
		Assert.True(m_oChain.RunUntil(() =>
		{
			GameEventManager.m_sInstance.m_fTimeLeftBeforeNextEvent = 0f;
			return oVillagers.m_bHasHappen;
		}));
		Fast();
		Assert.True(m_oChain.RunUntil(() => Hunter.m_sHunter.Count == 2 && Hunter.m_sHunter.All(h => h.m_oCharaterAI.m_oTaskPool.m_oCurrentMission != null)));
		foreach (Hunter oHunter in Hunter.m_sHunter)
		{
			Assert.Equal(CharacterType.VILLAGER_FORK, oHunter.m_eCharacterType);
			Assert.IsType<TaskMissionAttackingMansionDurationOrKill>(oHunter.m_oCharaterAI.m_oTaskPool.m_oCurrentMission);
			Assert.Equal(ObjectOnMapType.WEAPON_FORK, oHunter.m_oCharacterEquipementSlots.GetEquipementInSlotOfType(EquipementSlotType.WEAPON_SLOT).GetObjectOnMapAttach().GetObjectOnMapType());
		}
		m_oChain.RunFrames(60);
		Assert.True(AttackWarningPanel.m_sInstance.m_oGUIFollowIngame.gameObject.activeSelf);
		float fLevel = oSuspicion.m_fSuspicionLevel;
		Assert.InRange(fLevel, 590f, 599f);

		Assert.True(m_oChain.Save("J29"));
		JObject oSave = JObject.Parse(File.ReadAllText(m_oChain.m_sSavedFile));
		Assert.Equal(fLevel, (float)oSave["PlayerfloatSave"].Single(o => (string)o["Key"] == "SuspicionLevel")["Value"], 1);
		Assert.Empty(EngineHost.Errors);
	}

	[Fact]
	public void Scratch()
	{
	}
}
