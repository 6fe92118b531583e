using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

// Utilities seen through the game classes that use them.
public class UtilGameTests
{
	// A spawn group saved the way SpawnGroupManager saves it (AddListData of its arrivals, then
	// plain keys) and read back into a new group: the arrivals come back in order with their
	// values, through GetListData and GetDataVerif; a key missing from the save keeps its value.
	[Fact]
	public void SpawnGroupSaveReadsBackThroughListDataAndGetDataVerif()
	{
		CharacterGroup oSaved = new CharacterGroup();
		oSaved.m_fDelay = 12.5f;
		oSaved.m_oCharacterArriving.Add(new CharacterArriving { m_fHourDelayIternal = 3f, m_oWeapon = ObjectOnMapType.WOOD_STAKE, m_vPositionInGroup = new Vector3(1, 2, 0) });
		oSaved.m_oCharacterArriving.Add(new CharacterArriving { m_fHourDelayIternal = 7f, m_bVictimVirgin = true });
		JObject oData = new JObject();
		// As MapSaveLoad.Save sets before any AddData: engine values such as the Vector3 are
		// written with their reference loops skipped.
		JsonConvert.DefaultSettings = () => new JsonSerializerSettings { Formatting = Formatting.Indented, ReferenceLoopHandling = ReferenceLoopHandling.Ignore };
		try
		{
			oSaved.AddData(oData);
		}
		finally
		{
			JsonConvert.DefaultSettings = null;
		}

		JObject oRead = JObject.Parse(oData.ToString());
		oRead.Remove("m_fDelay");
		CharacterGroup oLoaded = new CharacterGroup();
		oLoaded.m_fDelay = 4f;
		oLoaded.GetData(oRead);

		Assert.Equal(4f, oLoaded.m_fDelay);
		Assert.Equal(oSaved.m_iGroupIndex, oLoaded.m_iGroupIndex);
		Assert.Equal(2, oLoaded.m_oCharacterArriving.Count);
		Assert.Equal(3f, oLoaded.m_oCharacterArriving[0].m_fHourDelayIternal);
		Assert.Equal(ObjectOnMapType.WOOD_STAKE, oLoaded.m_oCharacterArriving[0].m_oWeapon);
		Assert.Equal(new Vector3(1, 2, 0), oLoaded.m_oCharacterArriving[0].m_vPositionInGroup);
		Assert.True(oLoaded.m_oCharacterArriving[1].m_bVictimVirgin);
		Assert.Equal(ObjectOnMapType.NO_OBJECT, oLoaded.m_oCharacterArriving[1].m_oWeapon);
	}

	// The weapon table configures its hit effect by field name: a number, a factor, and the
	// character types the factor applies to, written as one comma-separated string.
	[Fact]
	public void WeaponRowConfiguresItsEffectByFieldName()
	{
		weaponRow oRow = weaponBase.Instance.Rows[ObjectOnMapType.WOOD_STAKE];
		EffectOn oEffect = MonoExt.GetInstanceFromType<EffectOn>(oRow._EffetcOn1);
		Param.SetParam(ref oEffect, oRow._EffectOn1Param);

		EffectOn_Hit oHit = Assert.IsType<EffectOn_Hit>(oEffect);
		Assert.Equal(30f, oHit.m_fHit);
		Assert.Equal(2f, oHit.m_fFactorCharacterType);
		Assert.Equal(new[] { CharacterType.VAMPIRE_DRACULA, CharacterType.NOSFERATUS }, oHit.m_oCharacterTypeListInfluceByFactor);
	}
}
