using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Multiplies the cooldown of the target's weapons of one attack kind by m_fCooldownMultiplier
/// for m_fDuration seconds, through a temporary weapon cooldown modifier; 0.5 makes them strike
/// twice as often.
/// </summary>
public class EffectOn_WeaponCooldown : EffectOn
{
	public float m_fCooldownMultiplier = 1f;
	public float m_fDuration = 0f;
	public AttackPowerOrderType m_eAttackPowerOrderType;

	public EffectOn_WeaponCooldown()
	{
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			CharacterModifierWeaponCooldown oCharacterModifierWeaponCooldown = new CharacterModifierWeaponCooldown(m_fDuration, m_fCooldownMultiplier, m_eAttackPowerOrderType);
			oCharacterModifierWeaponCooldown.AddToCharacter(oCharacter);

			DisplayMessage(oCharacter, ScriptLocalization.EFFECT_WEAPON_COOLDOWN + GetFactorText(m_fCooldownMultiplier), Color.white);
			PlayFX(oCharacter);
		}

		if (IsAgressif())
		{
			OnAttack(oEffectSource, oCharacter);
		}
		else
		{
			OnSupport(oEffectSource, oCharacter);
		}
	}

	public override string GetDescription(int iIdentation)
	{
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_WEAPON_COOLDOWN + GetFactorText(m_fCooldownMultiplier) + " " + ScriptLocalization.EFFECT_DURING + " " + (int)m_fDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";
	}

	/// <summary>
	/// A shorter cooldown helps the target; a longer one hinders it.
	/// </summary>
	public override EffectType GetEffectType()
	{
		if (m_fCooldownMultiplier <= 1f)
			return EffectType.BUFF;
		else
			return EffectType.DEBUFF;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fCooldownMultiplier"] = JToken.FromObject(m_fCooldownMultiplier);
		oData["m_fDuration"] = JToken.FromObject(m_fDuration);
		oData["m_eAttackPowerOrderType"] = JToken.FromObject(m_eAttackPowerOrderType);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fCooldownMultiplier", ref m_fCooldownMultiplier);
		oData.GetDataVerif("m_fDuration", ref m_fDuration);
		oData.GetDataVerif("m_eAttackPowerOrderType", ref m_eAttackPowerOrderType);
	}
}
