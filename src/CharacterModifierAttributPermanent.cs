/*
 * Applies a fixed set of stat changes to a character while attached, and takes the same amounts
 * back off when detached. The changes are percentage bonuses for the four attributes, walking
 * speed and stamina increase, and flat bonuses for the four attributes, six immunities and maximum
 * life. AddModifier and RemoveModifier walk the same fields in the same order and skip any field
 * that is zero; RemoveModifier passes each value negated. Any drop in maximum life clamps current
 * life so it never exceeds the new maximum. GetInfo turns the nonzero fields into coloured, signed
 * text lines, and AddData and GetData save and restore every field.
 */
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CharacterModifierAttributPermanent : CharacterModifierPermanent
{
	/// <summary>
	/// Requires m_oCharacter to be set, which AddToCharacter does before calling this. Each nonzero
	/// field goes to the matching stat on m_oCharacterCarac. The percentage fields go through
	/// AddPercentage and the flat fields through AddValue. RemoveModifier can only undo this
	/// exactly if no field changes while the modifier is attached.
	/// </summary>
	public override void AddModifier()
	{
		base.AddModifier();
		// Percentage fields are fractions: GetInfo multiplies them by 100, so 0.1 here is shown as
		// +10%.
		if (this.m_fAddPercentageStrength != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oStrength.AddPercentage(this.m_fAddPercentageStrength);
		}
		if (this.m_oAddPercentageEndurance != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oEndurance.AddPercentage(this.m_oAddPercentageEndurance);
		}
		if (this.m_oAddPercentageDexterity != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oDexterity.AddPercentage(this.m_oAddPercentageDexterity);
		}
		if (this.m_oAddPercentageMind != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oMind.AddPercentage(this.m_oAddPercentageMind);
		}
		// The immunities are added as raw values through AddValue, the same way as the flat
		// attribute bonuses.
		if (this.m_oImmunToTrapAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToTrap.AddValue(this.m_oImmunToTrapAdd);
		}
		if (this.m_oImmunToPoisonAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToPoison.AddValue(this.m_oImmunToPoisonAdd);
		}
		if (this.m_oImmunToBleedAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToBleed.AddValue(this.m_oImmunToBleedAdd);
		}
		if (this.m_oImmunToFireAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToFire.AddValue(this.m_oImmunToFireAdd);
		}
		if (this.m_oImmunToCurseBlessAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.AddValue(this.m_oImmunToCurseBlessAdd);
		}
		if (this.m_oImmunToTransformAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToTransform.AddValue(this.m_oImmunToTransformAdd);
		}
		if (this.m_oFullLifeAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fFullLife.AddValue(this.m_oFullLifeAdd);
			// Only a negative bonus needs the clamp. For example, with max life 100, current life
			// 100 and a bonus of -20, max becomes 80 and life becomes Min(100, 80) = 80. A
			// positive bonus raises the maximum and leaves current life where it is.
			if (this.m_oFullLifeAdd < 0f)
			{
				this.m_oCharacter.m_oCharacterVital.m_fLife = Mathf.Min(this.m_oCharacter.m_oCharacterVital.m_fLife, this.m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
			}
		}
		if (this.m_fStrengthAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oStrength.AddValue(this.m_fStrengthAdd);
		}
		if (this.m_oEnduranceAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oEndurance.AddValue(this.m_oEnduranceAdd);
		}
		if (this.m_oDexterityAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oDexterity.AddValue(this.m_oDexterityAdd);
		}
		if (this.m_oMindAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oMind.AddValue(this.m_oMindAdd);
		}
		// Walking speed and stamina increase take their factors as percentages, not as flat
		// amounts.
		if (this.m_fWalkingSpeedFactor != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fWalkingSpeed.AddPercentage(this.m_fWalkingSpeedFactor);
		}
		if (this.m_fStaminaIncreaseFactor != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fStaminaIncrease.AddPercentage(this.m_fStaminaIncreaseFactor);
		}
	}

	/// <summary>
	/// Mirrors AddModifier field by field with negated values, so each stat returns to what it was
	/// before the add. This only holds if the fields still hold the values that were added.
	/// </summary>
	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (this.m_fAddPercentageStrength != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oStrength.AddPercentage(-this.m_fAddPercentageStrength);
		}
		if (this.m_oAddPercentageEndurance != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oEndurance.AddPercentage(-this.m_oAddPercentageEndurance);
		}
		if (this.m_oAddPercentageDexterity != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oDexterity.AddPercentage(-this.m_oAddPercentageDexterity);
		}
		if (this.m_oAddPercentageMind != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oMind.AddPercentage(-this.m_oAddPercentageMind);
		}
		if (this.m_oImmunToTrapAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToTrap.AddValue(-this.m_oImmunToTrapAdd);
		}
		if (this.m_oImmunToPoisonAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToPoison.AddValue(-this.m_oImmunToPoisonAdd);
		}
		if (this.m_oImmunToBleedAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToBleed.AddValue(-this.m_oImmunToBleedAdd);
		}
		if (this.m_oImmunToFireAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToFire.AddValue(-this.m_oImmunToFireAdd);
		}
		if (this.m_oImmunToCurseBlessAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.AddValue(-this.m_oImmunToCurseBlessAdd);
		}
		if (this.m_oImmunToTransformAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oImmunToTransform.AddValue(-this.m_oImmunToTransformAdd);
		}
		if (this.m_oFullLifeAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fFullLife.AddValue(-this.m_oFullLifeAdd);
			// Clamps every time, because removing a positive bonus lowers the maximum. For
			// example, a +30 bonus on a base of 100 gives max 130 and life 120; removing it gives
			// max 100 and life Min(120, 100) = 100. Removing a negative bonus raises the maximum,
			// and Min leaves life untouched.
			this.m_oCharacter.m_oCharacterVital.m_fLife = Mathf.Min(this.m_oCharacter.m_oCharacterVital.m_fLife, this.m_oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
		}
		if (this.m_fStrengthAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oStrength.AddValue(-this.m_fStrengthAdd);
		}
		if (this.m_oEnduranceAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oEndurance.AddValue(-this.m_oEnduranceAdd);
		}
		if (this.m_oDexterityAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oDexterity.AddValue(-this.m_oDexterityAdd);
		}
		if (this.m_oMindAdd != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_oMind.AddValue(-this.m_oMindAdd);
		}
		if (this.m_fWalkingSpeedFactor != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fWalkingSpeed.AddPercentage(-this.m_fWalkingSpeedFactor);
		}
		if (this.m_fStaminaIncreaseFactor != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fStaminaIncrease.AddPercentage(-this.m_fStaminaIncreaseFactor);
		}
	}

	/// <summary>
	/// Builds one line per nonzero field, in the order percentages, immunities, life, flat
	/// attributes, speed and stamina. All zero fields produce an empty string. Attribute lines use
	/// their attribute colour from the ColorManager instance; the rest use white, except stamina.
	/// </summary>
	public override string GetInfo()
	{
		StringBuilder stringBuilder = new StringBuilder();
		this.AddPercentageInfo(this.m_fAddPercentageStrength, ScriptLocalization.ATTRIBUT_STRENGTH, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_STENGTH);
		this.AddPercentageInfo(this.m_oAddPercentageEndurance, ScriptLocalization.ATTRIBUT_ENDURANCE, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_ENDURANCE);
		this.AddPercentageInfo(this.m_oAddPercentageDexterity, ScriptLocalization.ATTRIBUT_DEXTERITY, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_DEXTERITY);
		this.AddPercentageInfo(this.m_oAddPercentageMind, ScriptLocalization.ATTRIBUT_MIND, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_MIND);
		// Immunities are added as flat values but shown through AddPercentageInfo, so a value of
		// 0.25 is shown as +25%.
		this.AddPercentageInfo(this.m_oImmunToTrapAdd, ScriptLocalization.IMMUNE_TRAP, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_oImmunToPoisonAdd, ScriptLocalization.IMMUNE_POISON, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_oImmunToBleedAdd, ScriptLocalization.IMMUNE_BLEED, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_oImmunToFireAdd, ScriptLocalization.IMMUNE_FIRE, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_oImmunToCurseBlessAdd, ScriptLocalization.IMMUNE_CURSE, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_oImmunToTransformAdd, ScriptLocalization.IMMUNE_INFECT_TRANSFORM, ref stringBuilder, ColorManager.White);
		// Flat values are rounded to whole numbers for display, so 4.6 is shown as +5.
		this.AddValueInfo(this.m_oFullLifeAdd, ScriptLocalization.CARACTERISTIC_LIFE, ref stringBuilder, ColorManager.White);
		this.AddValueInfo(this.m_fStrengthAdd, ScriptLocalization.ATTRIBUT_STRENGTH, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_STENGTH);
		this.AddValueInfo(this.m_oEnduranceAdd, ScriptLocalization.ATTRIBUT_ENDURANCE, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_ENDURANCE);
		this.AddValueInfo(this.m_oDexterityAdd, ScriptLocalization.ATTRIBUT_DEXTERITY, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_DEXTERITY);
		this.AddValueInfo(this.m_oMindAdd, ScriptLocalization.ATTRIBUT_MIND, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_MIND);
		this.AddPercentageInfo(this.m_fWalkingSpeedFactor, ScriptLocalization.CARACTERISTIC_WALKING_SPEED, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_fStaminaIncreaseFactor, ScriptLocalization.CARACTERISTIC_STAMINA_INCREASE, ref stringBuilder, Singleton<ColorManager>.m_sInstance.TEXT_COLOR_STAMINA);
		return stringBuilder.ToString();
	}

	private void AddPercentageInfo(float fValue, string sName, ref StringBuilder oStringbuilder, Color oColor)
	{
		if (fValue != 0f)
		{
			// The value is multiplied by 100 and rounded, then formatted with "+0;-#". That gives
			// positives a plus sign, so 0.15 becomes "+15", and negatives their minus, so -0.1
			// becomes "-10". The template goes through GetRichTextColor before AppendFormat fills
			// it, so only the template text is coloured there.
			oStringbuilder.AppendFormat("{0} {1}%\n".GetRichTextColor(oColor), sName, Mathf.RoundToInt(fValue * 100f).ToString("+0;-#"));
		}
	}

	private void AddValueInfo(float fValue, string sName, ref StringBuilder oStringbuilder, Color oColor)
	{
		if (fValue != 0f)
		{
			oStringbuilder.AppendFormat("{0} {1}\n".GetRichTextColor(oColor), sName, Mathf.RoundToInt(fValue).ToString("+0;-#"));
		}
	}

	/// <summary>
	/// Writes every field, zero or not, under a key equal to its field name. The one exception is
	/// maximum life.
	/// </summary>
	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fAddPercentageStrength"] = this.m_fAddPercentageStrength;
		oData["m_oAddPercentageEndurance"] = this.m_oAddPercentageEndurance;
		oData["m_oAddPercentageDexterity"] = this.m_oAddPercentageDexterity;
		oData["m_oAddPercentageMind"] = this.m_oAddPercentageMind;
		oData["m_oImmunToTrapAdd"] = this.m_oImmunToTrapAdd;
		oData["m_oImmunToPoisonAdd"] = this.m_oImmunToPoisonAdd;
		oData["m_oImmunToBleedAdd"] = this.m_oImmunToBleedAdd;
		oData["m_oImmunToFireAdd"] = this.m_oImmunToFireAdd;
		oData["m_oImmunToCurseBlessAdd"] = this.m_oImmunToCurseBlessAdd;
		oData["m_oImmunToTransformAdd"] = this.m_oImmunToTransformAdd;
		// The key is "m_oFullLife", not the field name, and GetData reads the same key, so the two
		// must be changed together.
		oData["m_oFullLife"] = this.m_oFullLifeAdd;
		oData["m_fStrengthAdd"] = this.m_fStrengthAdd;
		oData["m_oEnduranceAdd"] = this.m_oEnduranceAdd;
		oData["m_oDexterityAdd"] = this.m_oDexterityAdd;
		oData["m_oMindAdd"] = this.m_oMindAdd;
		oData["m_fWalkingSpeedFactor"] = this.m_fWalkingSpeedFactor;
		oData["m_fStaminaIncreaseFactor"] = this.m_fStaminaIncreaseFactor;
	}

	/// <summary>
	/// Reads back the same keys AddData wrote. Loading into an instance that is already attached
	/// would make RemoveModifier subtract amounts that differ from those AddModifier applied.
	/// </summary>
	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fAddPercentageStrength", ref this.m_fAddPercentageStrength);
		oData.GetDataVerif("m_oAddPercentageEndurance", ref this.m_oAddPercentageEndurance);
		oData.GetDataVerif("m_oAddPercentageDexterity", ref this.m_oAddPercentageDexterity);
		oData.GetDataVerif("m_oAddPercentageMind", ref this.m_oAddPercentageMind);
		oData.GetDataVerif("m_oImmunToTrapAdd", ref this.m_oImmunToTrapAdd);
		oData.GetDataVerif("m_oImmunToPoisonAdd", ref this.m_oImmunToPoisonAdd);
		oData.GetDataVerif("m_oImmunToBleedAdd", ref this.m_oImmunToBleedAdd);
		oData.GetDataVerif("m_oImmunToFireAdd", ref this.m_oImmunToFireAdd);
		oData.GetDataVerif("m_oImmunToCurseBlessAdd", ref this.m_oImmunToCurseBlessAdd);
		oData.GetDataVerif("m_oImmunToTransformAdd", ref this.m_oImmunToTransformAdd);
		oData.GetDataVerif("m_oFullLife", ref this.m_oFullLifeAdd);
		oData.GetDataVerif("m_fStrengthAdd", ref this.m_fStrengthAdd);
		oData.GetDataVerif("m_oEnduranceAdd", ref this.m_oEnduranceAdd);
		oData.GetDataVerif("m_oDexterityAdd", ref this.m_oDexterityAdd);
		oData.GetDataVerif("m_oMindAdd", ref this.m_oMindAdd);
		oData.GetDataVerif("m_fWalkingSpeedFactor", ref this.m_fWalkingSpeedFactor);
		oData.GetDataVerif("m_fStaminaIncreaseFactor", ref this.m_fStaminaIncreaseFactor);
	}

	/// <summary>
	/// Fraction of a percentage bonus, shown times 100 in GetInfo.
	/// </summary>
	public float m_fAddPercentageStrength;

	public float m_oAddPercentageEndurance;

	public float m_oAddPercentageDexterity;

	public float m_oAddPercentageMind;

	/// <summary>
	/// Flat attribute bonuses, added through AddValue and shown rounded.
	/// </summary>
	public float m_fStrengthAdd;

	public float m_oEnduranceAdd;

	public float m_oDexterityAdd;

	public float m_oMindAdd;

	/// <summary>
	/// Immunity amounts, added as raw values but displayed as percentages.
	/// </summary>
	public float m_oImmunToTrapAdd;

	public float m_oImmunToPoisonAdd;

	public float m_oImmunToBleedAdd;

	public float m_oImmunToFireAdd;

	public float m_oImmunToCurseBlessAdd;

	public float m_oImmunToTransformAdd;

	/// <summary>
	/// Flat change to maximum life; a negative value clamps current life when it is applied.
	/// </summary>
	public float m_oFullLifeAdd;

	/// <summary>
	/// Percentage factors for walking speed and stamina increase, in the same fractional form as
	/// the attribute percentages.
	/// </summary>
	public float m_fWalkingSpeedFactor;

	public float m_fStaminaIncreaseFactor;
}
