/*
 * Permanently raises a character's task and battle experience bonus percentages while attached,
 * and lowers them by the same amounts when detached. The two bonuses are added straight into the
 * character's percentage fields with += and -=, so each attached copy stacks on top of the others.
 * GetInfo reports them as signed whole percentages, and AddData and GetData persist both values.
 */
using System.Text;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class CharacterModifierExperienceGainedPermanent : CharacterModifierPermanent
{
	/// <summary>
	/// Leaves both bonuses at zero until GetData or a direct field assignment sets them.
	/// </summary>
	public CharacterModifierExperienceGainedPermanent()
	{
	}

	public CharacterModifierExperienceGainedPermanent(float fTaskExpPercentage, float fBattleExpPercentage)
	{
		this.m_fAddPercentageTaskExperience = fTaskExpPercentage;
		this.m_fAddPercentageBattleExperience = fBattleExpPercentage;
	}

	public override void AddModifier()
	{
		base.AddModifier();
		if (this.m_fAddPercentageTaskExperience != 0f)
		{
			// Adds the raw fraction to the character's total. RemoveModifier subtracts the same
			// value, so the field must not change while the modifier is attached.
			this.m_oCharacter.m_oCharacterCarac.m_fTaskXPBonusPercentage += this.m_fAddPercentageTaskExperience;
		}
		if (this.m_fAddPercentageBattleExperience != 0f)
		{
			// The battle bonus goes into the attack experience percentage.
			this.m_oCharacter.m_oCharacterCarac.m_fAttackXPBonusPercentage += this.m_fAddPercentageBattleExperience;
		}
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (this.m_fAddPercentageTaskExperience != 0f)
		{
			// Undoes AddModifier exactly, as long as the field still holds the value that was
			// added.
			this.m_oCharacter.m_oCharacterCarac.m_fTaskXPBonusPercentage -= this.m_fAddPercentageTaskExperience;
		}
		if (this.m_fAddPercentageBattleExperience != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fAttackXPBonusPercentage -= this.m_fAddPercentageBattleExperience;
		}
	}

	public override string GetInfo()
	{
		StringBuilder stringBuilder = new StringBuilder();
		this.AddPercentageInfo(this.m_fAddPercentageTaskExperience, ScriptLocalization.EFFECT_BONUS_TASK_EXPERIENCE, ref stringBuilder, ColorManager.White);
		this.AddPercentageInfo(this.m_fAddPercentageBattleExperience, ScriptLocalization.EFFECT_BONUS_BATTLE_EXPERIENCE, ref stringBuilder, ColorManager.White);
		return stringBuilder.ToString();
	}

	private void AddPercentageInfo(float fValue, string sName, ref StringBuilder oStringbuilder, Color oColor)
	{
		if (fValue != 0f)
		{
			// For example, 0.2 becomes 20 and is shown as "+20%"; a zero bonus adds no line.
			oStringbuilder.AppendFormat("{0} {1}%\n".GetRichTextColor(oColor), sName, Mathf.RoundToInt(fValue * 100f).ToString("+0;-#"));
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		// Both values are saved even when zero, so a reload restores the exact amounts.
		oData["m_fAddPercentageTaskExperience"] = this.m_fAddPercentageTaskExperience;
		oData["m_fAddPercentageBattleExperience"] = this.m_fAddPercentageBattleExperience;
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fAddPercentageTaskExperience", ref this.m_fAddPercentageTaskExperience);
		oData.GetDataVerif("m_fAddPercentageBattleExperience", ref this.m_fAddPercentageBattleExperience);
	}

	public float m_fAddPercentageTaskExperience;

	public float m_fAddPercentageBattleExperience;
}
