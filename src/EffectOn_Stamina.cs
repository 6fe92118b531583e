/*
 * Restores a fixed amount of stamina, capped at the target's maximum, and shows the gain in the
 * stamina text colour. Success or not, the hit is reported as support.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Gives the target m_fStaminaAdd stamina at once, never above its maximum.
/// </summary>
public class EffectOn_Stamina : EffectOn
{
	public float m_fStaminaAdd = 0f;

	public EffectOn_Stamina()
	{
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			// Worked example: 40 stamina of a 50 maximum plus 20 gives min(60, 50) = 50.
			oCharacter.m_oCharacterVital.m_fStamina = Mathf.Min(oCharacter.m_oCharacterVital.m_fStamina + m_fStaminaAdd, oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue());

			// The amount is cast to int before formatting, so 7.8 shows "+7"; zero falls to the
			// third section "##.##", which prints nothing.
			DisplayMessage(oCharacter, ((int)m_fStaminaAdd).ToString("+##.##;-##.##;##.##") + " " + ScriptLocalization.EFFECT_STAMINA, ColorManager.m_sInstance.TEXT_COLOR_STAMINA);
			PlayFX(oCharacter);
		}

		OnSupport(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_STAMINA + " " + ((int)m_fStaminaAdd).ToString("+##.##;-##.##;##.##") + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.HEAL;
	}

	/// <summary>
	/// As useful as the stamina missing: half full gives 0.5.
	/// </summary>
	public override float Usefullness(Character oCharacter)
	{
		// Ignores m_fStaminaAdd, so a small and a large restore rate the same on one target.
		return 1f - (oCharacter.m_oCharacterVital.m_fStamina / oCharacter.m_oCharacterCarac.m_fMaxStamina.GetFloatValue());
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fStaminaAdd"] = JToken.FromObject(m_fStaminaAdd);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fStaminaAdd", ref m_fStaminaAdd);
	}
}
