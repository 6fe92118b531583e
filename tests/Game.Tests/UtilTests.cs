using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class UtilTests
{
	// ConfigManager counts the launches through SaveManager. Each setting is kept in PlayerPrefs and
	// in a copy beside the saves, and the counter is read as the larger of the two: it goes on
	// across restarts, and losing PlayerPrefs neither resets it nor the other settings.
	[Fact]
	public void LaunchCountGoesOnAcrossRestartsAndSurvivesLostPlayerPrefs()
	{
		string sFolder = Path.Combine(Path.GetTempPath(), "util-" + Guid.NewGuid().ToString("N"));
		string sPrefsFile = Path.Combine(sFolder, "prefs.json");
		try
		{
			Assert.Equal(1, Launch(sFolder, sPrefsFile).m_iNbGamePlayed);
			ConfigManager oConfig = Launch(sFolder, sPrefsFile);
			Assert.Equal(2, oConfig.m_iNbGamePlayed);
			oConfig.m_fMusicVolume = 0.25f;
			oConfig.saveConfig();

			File.Delete(sPrefsFile);
			oConfig = Launch(sFolder, sPrefsFile);
			Assert.Equal(3, oConfig.m_iNbGamePlayed);
			Assert.Equal(0.25f, oConfig.m_fMusicVolume);
			Assert.Equal(3, PlayerPrefs.GetInt("NbGamePlayed", 0));
		}
		finally
		{
			EngineHost.Reset();
			Directory.Delete(sFolder, true);
		}
	}

	static ConfigManager Launch(string sDataPath, string sPrefsFile)
	{
		EngineHost.Reset();
		EngineHost.DataPath = sDataPath;
		EngineHost.PlayerPrefsFile = sPrefsFile;
		Managers.m_bInitInRunning = false;	// a new program: the static references start empty
		GameObject oManagers = new GameObject("Managers");
		oManagers.AddComponent<Managers>();
		return oManagers.AddComponent<ConfigManager>();
	}

	// ActionInfo saves its target and a list of targets under the same key "oObjectOnMap", and
	// "_null_" for no target. On load each ResolveOnObject / ResolveList takes its own ids out in
	// the order they were read, so the single reference and the list come back apart.
	[Fact]
	public void RefResolverGivesEachReferenceItsOwnSavedIds()
	{
		Node oA = new Node { m_sId = "a" }, oB = new Node { m_sId = "b" }, oC = new Node { m_sId = "c" };
		oA.m_oTarget = oB; oA.m_oList.Add(oC); oA.m_oList.Add(oB);
		oB.m_oTarget = null; oB.m_oList.Add(oA);

		List<Node> oLoaded = new List<Node>();
		foreach (Node oSaved in new[] { oA, oB, oC })
		{
			Node oNew = new Node();
			oNew.GetData(JObject.Parse(oSaved.AddData().ToString()));
			oLoaded.Add(oNew);
		}
		Node.m_sResolve.InitAllRef(oLoaded);
		Node.m_sResolve.ResolveAllRef(oLoaded);
		Node.m_sResolve.CleanRefSave();

		Assert.Same(oLoaded[1], oLoaded[0].m_oTarget);
		Assert.Equal(new[] { oLoaded[2], oLoaded[1] }, oLoaded[0].m_oList);
		Assert.Null(oLoaded[1].m_oTarget);
		Assert.Equal(new[] { oLoaded[0] }, oLoaded[1].m_oList);
	}

	// Saved and loaded as ActionInfo does it.
	private class Node
	{
		public static RefResolver<Node> m_sResolve = new RefResolver<Node>(o => o.m_sId, o => o.ResolveRef());
		public string m_sId;
		public Node m_oTarget;
		public List<Node> m_oList = new List<Node>();

		public JObject AddData()
		{
			JObject oData = new JObject();
			oData["UniqueID"] = m_sId;
			oData["oObjectOnMap"] = m_oTarget != null ? m_oTarget.m_sId : "_null_";
			JArray oList = new JArray();
			foreach (Node oNode in m_oList) oList.Add(new JObject { ["oObjectOnMap"] = oNode.m_sId });
			oData["oObjectOnMapList"] = oList;
			return oData;
		}

		public void GetData(JObject oData)
		{
			oData.GetDataVerif("UniqueID", ref m_sId);
			m_sResolve.ReadRefTokenTemp(this, oData, "oObjectOnMap");
			foreach (JObject oEntry in (JArray)oData["oObjectOnMapList"]) m_sResolve.ReadRefTokenTemp(this, oEntry, "oObjectOnMap");
		}

		public void ResolveRef()
		{
			m_sResolve.ResolveOnObject(this, "oObjectOnMap", ref m_oTarget);
			m_sResolve.ResolveList(this, "oObjectOnMap", ref m_oList);
		}
	}

	// GameEventManager saves its QuickRandom's index and restores it on load: the loaded game
	// draws what the saved one would have drawn next.
	[Fact]
	public void QuickRandomRepeatsItsDrawsFromASavedIndex()
	{
		QuickRandomManager.InitSeed(1234);
		QuickRandom oRandom = new QuickRandom();
		oRandom.SetSeed(99);
		oRandom.GetRandom(); oRandom.GetRandom(0, 10);
		JObject oData = new JObject();
		oData["GameEventRandom"] = oRandom.GetIndexToSave();
		List<float> oExpected = new List<float> { oRandom.GetRandom(), oRandom.GetRandom(0f, 5f), oRandom.GetRandom(0, 100) };

		QuickRandom oLoaded = new QuickRandom();
		oLoaded.SetSeed(7);
		int iIndex = 0;
		JObject.Parse(oData.ToString()).GetDataVerif("GameEventRandom", ref iIndex);
		oLoaded.RestoreIndexToLoad(iIndex);
		Assert.Equal(oExpected, new List<float> { oLoaded.GetRandom(), oLoaded.GetRandom(0f, 5f), oLoaded.GetRandom(0, 100) });
	}

	// Grid cells key dictionaries and sets by value, and a saved cell reads back with ToObject.
	[Fact]
	public void IntVector2KeysByValueAndReadsBackFromJson()
	{
		Dictionary<IntVector2, int> oCells = new Dictionary<IntVector2, int>();
		oCells[new IntVector2(3, -2)] = 1;
		oCells[new IntVector2(3, -2) + IntVector2.Zero] = 2;
		oCells[new IntVector2(-2, 3)] = 3;
		Assert.Equal(2, oCells.Count);
		Assert.Equal(2, oCells[new IntVector2(3, -2)]);

		JObject oData = new JObject();
		oData["GridPos"] = JToken.FromObject(new IntVector2(3, -2));
		IntVector2 oRead = IntVector2.NegativeOne;
		JObject.Parse(oData.ToString()).GetDataVerif("GridPos", ref oRead);
		Assert.Equal(new IntVector2(3, -2), oRead);
		Assert.Equal(new IntVector2(3, -2), oData["GridPos"].ToObject<IntVector2>());
	}
}
