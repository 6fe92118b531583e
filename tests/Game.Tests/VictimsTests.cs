using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using Xunit.Abstractions;

/// <summary>
/// The victims' jobs (J28-J31), on a new game started through the start program's chain.
/// </summary>
public class VictimsTests : IDisposable
{
	readonly string m_sDataPath = Path.Combine(Path.GetTempPath(), "victims-" + Guid.NewGuid().ToString("N"));
	readonly StartChain m_oChain;
	readonly ITestOutputHelper m_oOut;

	public VictimsTests(ITestOutputHelper oOut)
	{
		m_oOut = oOut;
		m_oChain = new StartChain(null);
		Scenes.Reset();
		EngineHost.DataPath = m_sDataPath;
		Directory.CreateDirectory(m_sDataPath);
	}

	public void Dispose()
	{
		Scenes.Reset();
		if (Directory.Exists(m_sDataPath)) Directory.Delete(m_sDataPath, true);
	}

	void StartGame()
	{
		m_oChain.m_iFrameLimit = 100000;
		m_oChain.Boot();
		Assert.True(m_oChain.RunToMainMenu());
		Assert.True(m_oChain.NewGame());
	}

	void ShowErrors()
	{
		foreach (Exception oError in EngineHost.Errors.Take(10))
		{
			m_oOut.WriteLine(oError.GetType().Name + ": " + oError.Message + "\n" + oError.StackTrace);
		}
	}

	[Fact]
	public void Scratch()
	{
		StartGame();
		IntVector2 vStart = GridMap.m_sGridMap.m_oCharacterStartPosition;
		GameObject oDesk = ObjectOnMapManager.m_sObjectOnMapManager.GetFreeGameObject((int)ObjectOnMapType.PRESS_DESK);
		oDesk.GetComponent<ObjectOnMap>().SetOnMap(GridMap.m_sGridMap.GetCenterCell(new IntVector2(vStart.x + 3, vStart.y + 3)));
		oDesk.GetComponent<ObjectOnMapBuild>().ForceBuildFinished();
		Inventory.m_sInventory.Drop(5, ObjectOnMapType.LETTER, vStart, 0f);
		EngineHost.Frame();

		AdvertisingPanel oPanel = Resources.FindObjectsOfTypeAll<AdvertisingPanel>().First();
		oPanel.gameObject.SetActive(true);
		EngineHost.Frame();
		AdvertItem oItem = oPanel.m_oAdvertList.m_oItemList.Select(o => o.GetComponent<AdvertItem>()).First();
		m_oOut.WriteLine("items " + oPanel.m_oAdvertList.m_oItemList.Count + " locked " + oItem.m_oLocked.activeSelf + " " + oItem.m_oLockedText.text);
		m_oChain.Click(oItem, "OnClick", "advert");
		m_oChain.Click(oPanel, "OnConfirmAd", "confirm");
		oPanel.gameObject.SetActive(false);
		Monster.m_sMonsterActiveList.First().m_oCharaterAI.SetTaskUserActive(TaskManager.TaskGroupType.COMMUNICATION, true);
		m_oChain.Click(StartChain.Find<SpeedMenu>(), "AccelerateFast", "fast");
		m_oOut.WriteLine("current " + AdvertisingManager.m_sInstance.m_oCurrentAdvertisementType + " letters " + Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.LETTER) + " can " + AdvertisingManager.m_sInstance.CanSendAdvertising() + " day " + DayNight.m_sDayNight.m_bIsDay + " hour " + DayNight.m_sDayNight.GetHourInDay());
		for (int i = 0; i < 40 && !AdvertisingManager.m_sInstance.IsAdvertMailed(); ++i)
		{
			m_oChain.RunFrames(60);
		}
		m_oOut.WriteLine("mailed " + AdvertisingManager.m_sInstance.m_eAddvertisementMailed + " frame " + m_oChain.m_iFrame + " letters " + Inventory.m_sInventory.GetNbObjectOnMapAvailableToUseInInventory(ObjectOnMapType.LETTER));
		DayNight.m_sDayNight.m_fTimeSinceGameStart = DayNight.FIRST_DAY_TIME + DayNight.HourToInGameSecond(13f) - 1f;
		m_oChain.RunFrames(30);
		m_oOut.WriteLine("after pickup mailed " + AdvertisingManager.m_sInstance.m_eAddvertisementMailed + " timescale " + Time.timeScale + " hour " + DayNight.m_sDayNight.GetHourInDay());
		m_oChain.Click(StartChain.Find<SpeedMenu>(), "AccelerateFast", "fast");
		for (int i = 0; i < 20 && Victim.m_sVictimeActiveList.Count == 0; ++i) m_oChain.RunFrames(60);
		m_oOut.WriteLine("victims " + Victim.m_sVictimeActiveList.Count + " frame " + m_oChain.m_iFrame);
		for (int i = 0; i < 10; ++i)
		{
			m_oChain.RunFrames(60);
			m_oOut.WriteLine("victims " + string.Join(",", Victim.m_sVictimeActiveList.Select(v => v.m_eCharacterType + "@" + v.m_oCharacterMove.m_oGridPos + " " + v.m_oCharaterAI.m_oTaskPool.m_oCurrentTask?.GetType().Name + "/" + v.m_oCharaterAI.m_oTaskPool.m_oCurrentMission?.GetType().Name + " scare " + v.m_oVictimVital.m_fScareLevel)) + " suspicion " + SuspicionManager.m_sSuspicionManager.m_fSuspicionLevel + " kills " + KillManager.m_sKillManager.m_iNbKillVictim + " alerts " + string.Join("|", AlertTextManager.m_sInstance.m_oAnchor.GetComponentsInChildren<AlertTextGUI>(true).Select(a => a.m_oText.text)));
		}
		ShowErrors();
		Assert.Empty(EngineHost.Errors);
	}
}
