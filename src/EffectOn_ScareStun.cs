/*
 * Stuns a target whose Mind falls below the attacker's Strength divided by a factor and notifies
 * its AI, or shows an immunity message otherwise; the stun duration also goes through JSON save
 * and load and a localized description.
 */
using Newtonsoft.Json.Linq;
using System;
using UnityEngine;

public class EffectOn_ScareStun : EffectOn
{
	public EffectOn_ScareStun()
	{
	}

	public EffectOn_ScareStun(float fStunnedDuration)
	{
		this.m_fStunnedDuration = fStunnedDuration;
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (this.SuccessfulOnCharacter(oCharacter))
		{
			// With strength 10 and factor 2 the threshold is 5, so Mind 4 is stunned and Mind 5 is
			// immune.
			if (oCharacter.m_oCharacterCarac.m_oMind.GetIntValue() < this.m_fAttackerStrength / this.m_fMinStrenghtFactorToBeScare)
			{
				// Max keeps a longer stun already running instead of shortening it.
				oCharacter.m_oCharacterVital.m_fStunnedTimeLeft = Mathf.Max(oCharacter.m_oCharacterVital.m_fStunnedTimeLeft, this.m_fStunnedDuration);
				oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.STUNNED, null);
			}
			else
			{
				base.DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_SCARE, Color.white);
			}
		}
		// Runs whether or not the effect succeeded or stunned.
		this.OnAttack(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		return ScriptLocalization.EFFECT_IMMOBILIZE_IF_SCARE.Replace("[DURATION]", this.m_fStunnedDuration.ToString()).Replace("[MIND]", Singleton<ColorManager>.m_sInstance.TEXT_COLOR_MIND.GetRichTextColor(ScriptLocalization.ATTRIBUT_MIND)).Replace("[STRENGTH]", Singleton<ColorManager>.m_sInstance.TEXT_COLOR_STENGTH.GetRichTextColor(ScriptLocalization.ATTRIBUT_STRENGTH)).Replace("[FACTOR]", ColorManager.Aquamarine.GetRichTextColor(this.m_fMinStrenghtFactorToBeScare.ToString())) + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.IMMOBILIZE;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fStunnedDuration"] = JToken.FromObject(this.m_fStunnedDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		// Reads back under the same key that AddData writes.
		oData.GetDataVerif("m_fStunnedDuration", ref this.m_fStunnedDuration);
	}

	public float m_fStunnedDuration = 5f;

	public float m_fMinStrenghtFactorToBeScare = 2f;
}
