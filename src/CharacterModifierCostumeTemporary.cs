/*
 * Dresses a character in a costume for the modifier's duration and takes it off again at the end,
 * optionally playing an effect at the character's display position each time. The costume type,
 * the part and both effect indices are saved and restored through JSON.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class CharacterModifierCostumeTemporary : CharacterModifierTemporary {

	public CostumeManager.CostumeType m_oCostumetype;
	public CostumePart m_eCostumePart;
	/// <summary>
	/// An effect index of -1 means no effect is played.
	/// </summary>
	public int m_iFxIndexPutOnCostume = -1;
	public int m_iFxIndexUndressCostume = -1;


	public CharacterModifierCostumeTemporary() : base()
	{
	}
	
	public CharacterModifierCostumeTemporary(float fDuration) : base(fDuration)
	{
	}
	
	public override void AddModifier()
	{
		base.AddModifier();

		if (m_iFxIndexPutOnCostume != -1)
			FXSystem.m_sFXSystem.StartFX(m_iFxIndexPutOnCostume, m_oCharacter.m_oCharacterDisplay.transform.position);

		// The put-on effect starts before SetCostume, at the position the display has at that
		// moment.
		CostumeManager.m_sCostumeManager.SetCostume(m_oCharacter, m_oCostumetype, m_eCostumePart);
	}
	
	public override void RemoveModifier()
	{
		base.RemoveModifier();

		if (m_iFxIndexUndressCostume != -1)
			FXSystem.m_sFXSystem.StartFX(m_iFxIndexUndressCostume, m_oCharacter.m_oCharacterDisplay.transform.position);

		CostumeManager.m_sCostumeManager.RemoveCostume(m_oCharacter);
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_oCostumetype"] = JToken.FromObject(m_oCostumetype); 
		oData["m_eCostumePart"] = JToken.FromObject(m_eCostumePart); 
		// These keys end in "Costum" and must stay exactly as GetData reads them.
		oData["m_iFxIndexPutOnCostum"] = JToken.FromObject(m_iFxIndexPutOnCostume); 
		oData["m_iFxIndexUndressCostum"] = JToken.FromObject(m_iFxIndexUndressCostume); 

	}
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<CostumeManager.CostumeType>("m_oCostumetype", ref m_oCostumetype);
		oData.GetDataVerif<CostumePart>("m_eCostumePart", ref m_eCostumePart);
		oData.GetDataVerif<int>("m_iFxIndexPutOnCostum", ref m_iFxIndexPutOnCostume);
		oData.GetDataVerif<int>("m_iFxIndexUndressCostum", ref m_iFxIndexUndressCostume);
	}
}
