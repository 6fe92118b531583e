/*
 * Adds task and battle experience bonus percentages to a character for a limited time. The base
 * temporary class places it in the temporary list and counts down its duration. When the duration
 * runs out, the base calls RemoveFromCharacter, which runs RemoveModifier and subtracts the
 * bonuses again. There is no GetInfo override, so its info text is the base's empty string.
 */
using Newtonsoft.Json.Linq;

public class CharacterModifierExperienceGainedTemporary : CharacterModifierTemporary
{
	public CharacterModifierExperienceGainedTemporary()
	{
	}

	/// <summary>
	/// Passes the duration to the base; the parameterless constructor keeps the default of 10.
	/// </summary>
	public CharacterModifierExperienceGainedTemporary(float fDuration) : base(fDuration)
	{
	}

	public override void AddModifier()
	{
		base.AddModifier();
		// Zero bonuses are skipped, so an instance with no values set changes nothing while it
		// runs.
		if (this.m_fAddPercentageTaskExperience != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fTaskXPBonusPercentage += this.m_fAddPercentageTaskExperience;
		}
		if (this.m_fAddPercentageBattleExperience != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fAttackXPBonusPercentage += this.m_fAddPercentageBattleExperience;
		}
	}

	public override void RemoveModifier()
	{
		base.RemoveModifier();
		if (this.m_fAddPercentageTaskExperience != 0f)
		{
			// Reached on expiry or manual removal; subtracts exactly what AddModifier added,
			// provided the fields did not change in between.
			this.m_oCharacter.m_oCharacterCarac.m_fTaskXPBonusPercentage -= this.m_fAddPercentageTaskExperience;
		}
		if (this.m_fAddPercentageBattleExperience != 0f)
		{
			this.m_oCharacter.m_oCharacterCarac.m_fAttackXPBonusPercentage -= this.m_fAddPercentageBattleExperience;
		}
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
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
