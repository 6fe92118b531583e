using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

public class UtilTests
{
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

	// A character's running infection is saved in its temporary modifier list (Character.AddData)
	// and created again from it at load: the traits it gives and takes and its keep-body/head and
	// free-attack settings come back with it, for the transformation that ends it.
	[Fact]
	public void AnInfectionComesBackFromTheSaveWithItsTraitsAndSettings()
	{
		CharacterModifierInfectionTemporary oSaved = new CharacterModifierInfectionTemporary { m_oTraitsAdded = TraitsType.POISON_RESIST, m_oTraitsRemove = TraitsType.FIRE_PROOF, m_bKeepBody = true, m_bKeepHead = true, m_bIfFreeAttackHunterAndVictim = false };
		JObject oData = new JObject();
		oData.AddListData(new List<CharacterModifierAutoAdd> { oSaved }, "CharacterModifierTemporaryList");

		List<CharacterModifierTemporary> oLoaded = new List<CharacterModifierTemporary>();
		JObject.Parse(oData.ToString()).GetListData(ref oLoaded, "CharacterModifierTemporaryList");

		CharacterModifierInfectionTemporary oInfection = Assert.IsType<CharacterModifierInfectionTemporary>(Assert.Single(oLoaded));
		Assert.Equal(TraitsType.POISON_RESIST, oInfection.m_oTraitsAdded);
		Assert.Equal(TraitsType.FIRE_PROOF, oInfection.m_oTraitsRemove);
		Assert.True(oInfection.m_bKeepBody && oInfection.m_bKeepHead);
		Assert.False(oInfection.m_bIfFreeAttackHunterAndVictim);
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
}
