/*
 * Describes one character that a spawn group brings onto the map (its type, equipment, spawn
 * delay, place in the group formation and AI setup) and saves or restores it as JSON. AddData and
 * GetData mirror each other key by key. The key "m_bVirgin" differs from its field's name, so both
 * methods must change together.
 */
using UnityEngine;
using UnityEngine.Serialization;
using Newtonsoft.Json.Linq;
using AdvancedInspector;

[System.Serializable]
public class CharacterArriving : ISaveLoad 
{
	public CharacterType m_oCharacterType;
	public ObjectOnMapType m_oWeapon = ObjectOnMapType.NO_OBJECT;
	public ObjectOnMapType m_oWearable = ObjectOnMapType.NO_OBJECT;
	[FormerlySerializedAs("m_fHourDelay")]
	public float m_fHourDelayStart;
	[HideInInspector]
	public float m_fHourDelayIternal;
	public Vector3 m_vPositionInGroup;
	
	[Inspect]
	[AdvancedInspector.HelpAttribute(AdvancedInspector.HelpType.Info, "Attacker Config (Hunter and Forest Creature)")]
	public StartRoom m_bAttackerStartRoom;
	
	[Inspect]
	[AdvancedInspector.Enum(true)]
	public AttackerAI.Behave m_oAttackerBehave;
	
	public bool m_bControlled;
	
	[HideInInspector]
	public bool m_bVictimVirgin;

	[HideInInspector]
	public VictimAI.AfraidAttitude m_eAfraidAttitude;

	public void AddData(JObject oData)
	{
		oData["m_oCharacterType"] = JToken.FromObject(m_oCharacterType);
		oData["m_fHourDelayIternal"] = JToken.FromObject(m_fHourDelayIternal);
		oData["m_bAttackerStartRoom"] = JToken.FromObject(m_bAttackerStartRoom);
		oData["m_oAttackerBehave"] = JToken.FromObject(m_oAttackerBehave);
		oData["m_oWeapon"] = JToken.FromObject(m_oWeapon);
		oData["m_oWearable"] = JToken.FromObject(m_oWearable);
		oData["m_vPositionInGroup"] = JToken.FromObject(m_vPositionInGroup);
		oData["m_bVirgin"] = JToken.FromObject(m_bVictimVirgin);
		oData["m_eAfraidAttitude"] = JToken.FromObject(m_eAfraidAttitude);
	}

	public void GetData(JObject oData)
	{
		// These four keys use the indexer directly, so a missing key yields null and ToObject then
		// throws; the later keys go through the GetDataVerif helper instead.
		m_oCharacterType = oData["m_oCharacterType"].ToObject<CharacterType>();
		m_fHourDelayIternal = oData["m_fHourDelayIternal"].ToObject<float>();
		m_bAttackerStartRoom = oData["m_bAttackerStartRoom"].ToObject<StartRoom>();
		m_oAttackerBehave = oData["m_oAttackerBehave"].ToObject<AttackerAI.Behave>();
		oData.GetDataVerif("m_oWeapon", ref m_oWeapon);
		oData.GetDataVerif("m_oWearable", ref m_oWearable);
		oData.GetDataVerif("m_vPositionInGroup", ref m_vPositionInGroup);
		oData.GetDataVerif("m_bVirgin", ref m_bVictimVirgin);
		oData.GetDataVerif("m_eAfraidAttitude", ref m_eAfraidAttitude);
	}
}
