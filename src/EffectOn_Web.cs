/*
 * Holds the target in a cocoon for a set time and tells its AI through the COCOON event, then
 * reports the hit as an attack whether or not it landed. It is described as an immobilize effect,
 * the same kind EffectOn_Stunned uses.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Wraps the target in a cocoon of web for m_fCoccoonDuration seconds, unless a longer cocoon is
/// already holding it.
/// </summary>
public class EffectOn_Web : EffectOn
{
	public float m_fCoccoonDuration = 10f;

	public EffectOn_Web()
	{
	}

	public EffectOn_Web(float fCoccoonDuration)
	{
		m_fCoccoonDuration = fCoccoonDuration;
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			// Keeps the longer of the cocoon time left and the new one: 4 s left hit by 10 s
			// becomes 10 s, while 12 s left stays 12.
			oCharacter.m_oCharacterVital.m_fCocconTimeLeft = Mathf.Max(oCharacter.m_oCharacterVital.m_fCocconTimeLeft, m_fCoccoonDuration);
			oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.COCOON, null);

			PlayFX(oCharacter);
		}

		OnAttack(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_IMMOBILIZE + " " + ScriptLocalization.EFFECT_DURING + " " + (int)m_fCoccoonDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.IMMOBILIZE;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fCoccoonDuration"] = JToken.FromObject(m_fCoccoonDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fCoccoonDuration", ref m_fCoccoonDuration);
	}
}
