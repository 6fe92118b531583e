using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Knocks the target out for a while: it stays stunned for m_fStunnedDuration seconds unless a
/// longer stun is already running.
/// </summary>
public class EffectOn_Stunned : EffectOn
{
	public float m_fStunnedDuration = 1f;

	public EffectOn_Stunned()
	{
	}

	public EffectOn_Stunned(float fStunnedDuration)
	{
		m_fStunnedDuration = fStunnedDuration;
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			// Keeps the longer of the stun left and the new one: 3 s left hit by 1 s stays 3 s.
			oCharacter.m_oCharacterVital.m_fStunnedTimeLeft = Mathf.Max(oCharacter.m_oCharacterVital.m_fStunnedTimeLeft, m_fStunnedDuration);
			oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.STUNNED, null);

			PlayFX(oCharacter);
		}

		OnAttack(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_IMMOBILIZE + " " + ScriptLocalization.EFFECT_DURING + " " + m_fStunnedDuration.ToString() + " " + ScriptLocalization.EFFECT_SECOND + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.IMMOBILIZE;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fStunnedDuration"] = JToken.FromObject(m_fStunnedDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fStunnedDuration", ref m_fStunnedDuration);
	}
}
