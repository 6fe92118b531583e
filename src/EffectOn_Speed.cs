/*
 * Applies a timed speed change: on success it hands a new CharacterModifierSpeed to the target,
 * shows a slow-down or speed-up message and plays the FX. AddData and GetData save and load both
 * settings by field name.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Changes the target's walking speed by m_fSpeedPercentage (added to its speed percentage, so
/// -0.5 halves it and 1.0 doubles it) for m_fDuration seconds, through a temporary speed modifier.
/// </summary>
public class EffectOn_Speed : EffectOn
{
	public float m_fSpeedPercentage = 0f;
	public float m_fDuration = 0f;

	public EffectOn_Speed()
	{
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			CharacterModifierSpeed oCharacterModifierSpeed = new CharacterModifierSpeed(m_fDuration, m_fSpeedPercentage);
			oCharacterModifierSpeed.AddToCharacter(oCharacter);

			// Zero counts as a speed-up here, matching GetEffectType, which calls it a buff.
			if (m_fSpeedPercentage < 0f)
			{
				DisplayMessage(oCharacter, ScriptLocalization.EFFECT_SLOWDOWN, Color.white);
			}
			else
			{
				DisplayMessage(oCharacter, ScriptLocalization.SPEEDUP, Color.white);
			}
			PlayFX(oCharacter);
		}

		// Runs whether or not the effect succeeded, so a failed attempt still counts as an attack
		// or a support.
		if (IsAgressif())
		{
			OnAttack(oEffectSource, oCharacter);
		}
		else
		{
			OnSupport(oEffectSource, oCharacter);
		}
	}

	/// <summary>
	/// Shown as a signed percentage: -0.5 reads "-50%".
	/// </summary>
	public override string GetDescription(int iIdentation)
	{
		string sSpeedText = m_fSpeedPercentage < 0f ? ScriptLocalization.EFFECT_SLOWDOWN : ScriptLocalization.EFFECT_SPEEDUP;
		// The format puts a plus before positives and zero ("+0") and a minus before negatives, so
		// 0.25 gives "+25%". The duration is truncated, so 2.9 s reads 2.
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + sSpeedText + " " + Mathf.RoundToInt(m_fSpeedPercentage * 100f).ToString("+0;-#") + "% " + ScriptLocalization.EFFECT_DURING + " " + (int)m_fDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";
	}

	public override EffectType GetEffectType()
	{
		if (m_fSpeedPercentage < 0f)
			return EffectType.DEBUFF;
		else
			return EffectType.BUFF;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fSpeedPercentage"] = JToken.FromObject(m_fSpeedPercentage);
		oData["m_fDuration"] = JToken.FromObject(m_fDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fSpeedPercentage", ref m_fSpeedPercentage);
		oData.GetDataVerif("m_fDuration", ref m_fDuration);
	}
}
