using UnityEngine;
using Newtonsoft.Json.Linq;

/// <summary>
/// Stuns only weak minds: a target whose mind is below m_iMindMaxToBeStunned is stunned for
/// m_fStunnedDuration seconds, a stronger one shows the immune message. Unlike
/// EffectOn_ScareStun, the limit does not depend on the attacker. The class name keeps the
/// spelling its callers use.
/// </summary>
public class EffecttOn_StunnedLowMind : EffectOn
{
	public float	m_fStunnedDuration		= 5f;
	public int		m_iMindMaxToBeStunned	= 5;

	public EffecttOn_StunnedLowMind()
	{
	}

	public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
	{
		if (SuccessfulOnCharacter(oCharacter))
		{
			// Strictly below: with a limit of 5, mind 4 is stunned and mind 5 resists.
			if (oCharacter.m_oCharacterCarac.m_oMind.GetIntValue() < m_iMindMaxToBeStunned)
			{
				oCharacter.m_oCharacterVital.m_fStunnedTimeLeft = Mathf.Max(oCharacter.m_oCharacterVital.m_fStunnedTimeLeft, m_fStunnedDuration);
				oCharacter.m_oCharaterAI.ActionOnEvent(CharacterEvent.STUNNED, null);

				PlayFX(oCharacter);
			}
			else
			{
				DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_GENERIC, Color.white);
			}
		}

		OnAttack(oEffectSource, oCharacter);
	}

	public override string GetDescription(int iIdentation)
	{
		return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_IMMOBILIZE_LOW_MIND.Replace("[DURATION]", m_fStunnedDuration.ToString()).Replace("[MIND]", Singleton<ColorManager>.m_sInstance.TEXT_COLOR_MIND.GetRichTextColor(ScriptLocalization.ATTRIBUT_MIND + " < " + m_iMindMaxToBeStunned.ToString())) + "\n";
	}

	public override EffectType GetEffectType()
	{
		return EffectType.IMMOBILIZE;
	}

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fStunnedDuration"] = JToken.FromObject(m_fStunnedDuration);
		oData["m_iMindMaxToBeStunned"] = JToken.FromObject(m_iMindMaxToBeStunned);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fStunnedDuration", ref m_fStunnedDuration);
		oData.GetDataVerif("m_iMindMaxToBeStunned", ref m_iMindMaxToBeStunned);
	}
}
