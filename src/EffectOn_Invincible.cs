/*
 * Grants temporary invincibility. Unless the target resists through its curse/bless immunity, it
 * gets a hit-taken modifier flagged as invincible, or an existing invincible one is extended to at
 * least this duration. Success shows a message, a head wobble, the impact FX and a white hit
 * animation toward the source. A resisted attempt shows a generic immune message. OnAttack runs in
 * every case, and only the duration is persisted.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Invincible : EffectOn
{
    /// <summary>
    /// Default duration: 12 in-game hours converted to seconds.
    /// </summary>
    public float m_fDuration = (DayNight.HourToInGameSecond(12));  
    
    public EffectOn_Invincible()
    {
        // Selects the impact FX that PlayFX uses on success.
        m_iFXIndexOnImpact = 32;
    }

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter))
        {
            // Immunity 0 still goes through the roll; immunity 0.3 passes when the roll exceeds
            // 0.3, about 70 percent of the time, and 1 or more always resists.
            if (oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetFloatValue() < 1 && Random.value > oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetFloatValue())
            {
                CharacterModifierHitTakenFactor oInvincibleModifier = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHitTakenFactor, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                // An existing invincible modifier only has its duration extended; any other
                // hit-taken modifier (e.g. a curse) stays as it is and an invincible one is added.
                if (oInvincibleModifier == null || !oInvincibleModifier.m_bInvinsible)
                {
                    oInvincibleModifier = new CharacterModifierHitTakenFactor(m_fDuration);
                    oInvincibleModifier.m_bInvinsible = true;
                    oInvincibleModifier.AddToCharacter(oCharacter);
                }
                else
                {
                    // Keeps the longer of the remaining and the new duration.
                    oInvincibleModifier.m_fDuration = Mathf.Max(oInvincibleModifier.m_fDuration, m_fDuration);
                }

                DisplayMessage(oCharacter, ScriptLocalization.EFFECT_INVINCIBLE_PHYSIC, Color.black);
                oCharacter.m_oCharacterDisplay.m_oHeadBalance.SetAnim(Balance.AnimBalance.TROUBLE);

                PlayFX(oCharacter);

                // The hit animation is oriented from the source's position, so a source object is
                // required here.
                oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position, ColorManager.White);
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
        return string.Format("{0}{1}{2} {3} {4} {5}\n", base.GetDescription(iIdentation),
                                            new string(' ', iIdentation), ScriptLocalization.EFFECT_INVINCIBLE_PHYSIC, ScriptLocalization.EFFECT_DURING, (int)m_fDuration, ScriptLocalization.EFFECT_SECOND );
    }
    public override EffectType GetEffectType()
    {
        return EffectType.WOUND;
    }

	public override void AddData(JObject oData)
	{
		base.AddData(oData);
		oData["m_fDuration"] = JToken.FromObject(m_fDuration);
	}

	public override void GetData(JObject oData)
	{
		base.GetData(oData);
		oData.GetDataVerif("m_fDuration", ref m_fDuration);
	}


}
