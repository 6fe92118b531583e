/*
 * Temporarily scales a character's four core attributes by multiplicative factors and adds flat
 * amounts to six immunities and to full life, then undoes those changes when the modifier ends.
 * AddModifier and RemoveModifier test the same conditions on the same fields, so each change
 * applied is reversed: factors by multiplying with their reciprocal, additions by adding their
 * negation. A status icon is shown only for attributes whose factor differs from 1. AddData and
 * GetData save and restore every field under a key equal to its field name.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class CharacterModifierAttributTemporary : CharacterModifierTemporary
{
	/// <summary>
	/// Multiplicative factors where 1 means no change; 0 is rejected by the assert in AddModifier
	/// because removal divides by the factor.
	/// </summary>
	public float m_fFactorStrength;
	public float m_oFactorEndurance;	
	public float m_oFactorDexterity;
	public float m_oFactorMind;	
	/// <summary>
	/// Flat amounts added to the immunity stats and, further down, to full life; 0 leaves the stat
	/// untouched.
	/// </summary>
	public float m_oImmunToTrapAdd;	
	public float m_oImmunToPoisonAdd;	
	public float m_oImmunToBleedAdd;
	public float m_oImmunToFireAdd;        
	public float m_oImmunToCurseBlessAdd;
	public float m_oImmunToTransformAdd;
    public float m_oFullLife;

	
	/// <summary>
	/// Leaves every factor at 0, so the fields must be set, for instance by GetData, before
	/// AddModifier runs or its assert fails.
	/// </summary>
	public CharacterModifierAttributTemporary() : base()
	{
	} 
	
	public CharacterModifierAttributTemporary(float fDuration) : base(fDuration)
	{
	} 
	
	public override void AddModifier()
	{
		base.AddModifier();
		
		
		// All four factors must be non-zero, since RemoveModifier undoes each one by multiplying
		// with 1f divided by it.
		Error.Assert(	m_fFactorStrength != 0f &&
						m_oFactorEndurance != 0f &&
						m_oFactorDexterity != 0f &&
						m_oFactorMind != 0f);
		
		// A factor of exactly 1 adds neither a multiplier nor a status icon; RemoveModifier uses
		// the identical test, so the add and remove calls stay balanced.
		if (m_fFactorStrength != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oStrength.AddMultiplier(m_fFactorStrength);
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Strength".GetSpriteRichText());
		}
		
		if (m_oFactorEndurance != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oEndurance.AddMultiplier(m_oFactorEndurance);
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Endurance".GetSpriteRichText());
		}
		
		if (m_oFactorDexterity != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oDexterity.AddMultiplier(m_oFactorDexterity);
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Dexterity".GetSpriteRichText());
		}

		if (m_oFactorMind != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oMind.AddMultiplier(m_oFactorMind);
			m_oCharacter.m_oCharacterDisplay.AddStatusText("ICON_Status_Mind".GetSpriteRichText());
		}



		// Immunity changes show no status icon, and only non-zero amounts are applied.
		if (m_oImmunToTrapAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToTrap.AddValue(m_oImmunToTrapAdd);

		if (m_oImmunToPoisonAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToPoison.AddValue(m_oImmunToPoisonAdd);

		if (m_oImmunToBleedAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToBleed.AddValue(m_oImmunToBleedAdd);

		if (m_oImmunToFireAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToFire.AddValue(m_oImmunToFireAdd);

		if (m_oImmunToCurseBlessAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.AddValue(m_oImmunToCurseBlessAdd);

		if (m_oImmunToTransformAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToTransform.AddValue(m_oImmunToTransformAdd);

        if (m_oFullLife != 0)
            m_oCharacter.m_oCharacterCarac.m_fFullLife.AddValue(m_oFullLife);
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		
		// Multiplying by the reciprocal reverses the earlier multiplier: a factor of 1.5 is undone
		// by about 0.667, and 1.5 × 0.667 ≈ 1. The fields must not change between AddModifier and
		// this call, or the reversal no longer matches what was applied.
		if (m_fFactorStrength != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oStrength.AddMultiplier(1f/m_fFactorStrength);
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Strength".GetSpriteRichText());
		}	
		
		if (m_oFactorEndurance != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oEndurance.AddMultiplier(1f/m_oFactorEndurance);
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Endurance".GetSpriteRichText());
		}
		
		if (m_oFactorDexterity != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oDexterity.AddMultiplier(1f/m_oFactorDexterity);
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Dexterity".GetSpriteRichText());
        }

		if (m_oFactorMind != 1f)
		{
			m_oCharacter.m_oCharacterCarac.m_oMind.AddMultiplier(1f/m_oFactorMind);
			m_oCharacter.m_oCharacterDisplay.RemoveStatusText("ICON_Status_Mind".GetSpriteRichText());
       	}

		// Adding the negated amount cancels the earlier addition, for example +0.2 followed by
		// -0.2.
		if (m_oImmunToTrapAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToTrap.AddValue(-m_oImmunToTrapAdd);

		if (m_oImmunToPoisonAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToPoison.AddValue(-m_oImmunToPoisonAdd);

		if (m_oImmunToBleedAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToBleed.AddValue(-m_oImmunToBleedAdd);

		if (m_oImmunToFireAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToFire.AddValue(-m_oImmunToFireAdd);

		if (m_oImmunToCurseBlessAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.AddValue(-m_oImmunToCurseBlessAdd);

		if (m_oImmunToTransformAdd != 0)
			m_oCharacter.m_oCharacterCarac.m_oImmunToTransform.AddValue(-m_oImmunToTransformAdd);

        if (m_oFullLife != 0)
            m_oCharacter.m_oCharacterCarac.m_fFullLife.AddValue(-m_oFullLife);
	}
	
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Keys match the field names and must stay identical to the ones GetData reads.
		oData["m_fFactorStrength"] = (JToken)m_fFactorStrength;
		oData["m_oFactorEndurance"] = (JToken)m_oFactorEndurance;
		oData["m_oFactorDexterity"] = (JToken)m_oFactorDexterity;
		oData["m_oFactorMind"] = (JToken)m_oFactorMind;
		oData["m_oImmunToTrapAdd"] = (JToken)m_oImmunToTrapAdd;
		oData["m_oImmunToPoisonAdd"] = (JToken)m_oImmunToPoisonAdd;
		oData["m_oImmunToBleedAdd"] = (JToken)m_oImmunToBleedAdd;
		oData["m_oImmunToFireAdd"] = (JToken)m_oImmunToFireAdd;
		oData["m_oImmunToCurseBlessAdd"] = (JToken)m_oImmunToCurseBlessAdd;
		oData["m_oImmunToTransformAdd"] = (JToken)m_oImmunToTransformAdd;
        oData["m_oFullLife"] = (JToken)m_oFullLife;   
    }
	
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif<float>("m_fFactorStrength", ref m_fFactorStrength);
		oData.GetDataVerif<float>("m_oFactorEndurance", ref m_oFactorEndurance);
		oData.GetDataVerif<float>("m_oFactorDexterity", ref m_oFactorDexterity);
		oData.GetDataVerif<float>("m_oFactorMind", ref m_oFactorMind);
		oData.GetDataVerif<float>("m_oImmunToTrapAdd", ref m_oImmunToTrapAdd);
		oData.GetDataVerif<float>("m_oImmunToPoisonAdd", ref m_oImmunToPoisonAdd);
		oData.GetDataVerif<float>("m_oImmunToBleedAdd", ref m_oImmunToBleedAdd);
		oData.GetDataVerif<float>("m_oImmunToFireAdd", ref m_oImmunToFireAdd);
		oData.GetDataVerif<float>("m_oImmunToCurseBlessAdd", ref m_oImmunToCurseBlessAdd);
		oData.GetDataVerif<float>("m_oImmunToTransformAdd", ref m_oImmunToTransformAdd);
        oData.GetDataVerif<float>("m_oFullLife", ref m_oFullLife);
    }
}
