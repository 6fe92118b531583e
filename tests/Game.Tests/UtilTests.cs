using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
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

	// ActionTarget saves its object and its list of objects under the same key "oObjectOnMap",
	// and "_null_" for no character. After InitAllRef each ResolveOnObject / ResolveList takes its
	// own ids, in the order GetData read them, so the single reference and the list come back
	// apart, pointing at the loaded objects with those ids.
	[Fact]
	public void ActionTargetReferencesComeBackApartThoughSavedUnderOneKey()
	{
		EngineHost.Reset();
		ObjectOnMap oB = NewObjectOnMap("b"), oC = NewObjectOnMap("c");
		Character oV = NewCharacter("v");
		ActionTarget oSaved = new ActionTarget { m_oObjectOnMap = oB };
		oSaved.m_oObjectOnMapList.Add(oC);
		oSaved.m_oObjectOnMapList.Add(oB);
		oSaved.m_oCharacterTargetedList.Add(oV);
		JObject oData = new JObject();
		// As MapSaveLoad.Save sets before any AddData (the target position is a Vector3).
		JsonConvert.DefaultSettings = () => new JsonSerializerSettings { ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
		try { oSaved.AddData(oData); }
		finally { JsonConvert.DefaultSettings = null; }

		ActionTarget oLoaded = new ActionTarget { m_oCharacterTargeted = oV };
		oLoaded.GetData(JObject.Parse(oData.ToString()));
		List<ObjectOnMap> oLoadedObjects = new List<ObjectOnMap> { NewObjectOnMap("c"), NewObjectOnMap("b") };
		List<Character> oLoadedCharacters = new List<Character> { NewCharacter("v") };
		ObjectOnMap.m_sObjectOnMapResolve.InitAllRef(oLoadedObjects);
		Character.m_sCharacterResolve.InitAllRef(oLoadedCharacters);
		oLoaded.ResolveRef();
		ObjectOnMap.m_sObjectOnMapResolve.CleanRefSave();
		Character.m_sCharacterResolve.CleanRefSave();

		Assert.Same(oLoadedObjects[1], oLoaded.m_oObjectOnMap);
		Assert.Equal(new[] { oLoadedObjects[0], oLoadedObjects[1] }, oLoaded.m_oObjectOnMapList);
		Assert.Null(oLoaded.m_oCharacterTargeted);
		Assert.Equal(new[] { oLoadedCharacters[0] }, oLoaded.m_oCharacterTargetedList);
		EngineHost.Reset();
	}

	// Map objects and characters as the loader has them before EndLoad: only their ids matter
	// here, so they stay inactive (no Awake).
	static ObjectOnMap NewObjectOnMap(string sId)
	{
		GameObject oObject = new GameObject("Tree " + sId);
		oObject.SetActive(false);
		ObjectOnMap oObjectOnMap = oObject.AddComponent<ObjectOnMapTree>();
		oObjectOnMap.m_sUniqueID = sId;
		return oObjectOnMap;
	}

	static Character NewCharacter(string sId)
	{
		GameObject oObject = new GameObject("Character " + sId);
		oObject.SetActive(false);
		Character oCharacter = oObject.AddComponent<Character>();
		oCharacter.sUniqueID = sId;
		return oCharacter;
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
