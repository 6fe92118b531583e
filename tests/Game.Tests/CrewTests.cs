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
}
