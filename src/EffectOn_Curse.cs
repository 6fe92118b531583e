/*
 * Curses a character for a set time unless a roll against its curse/bless immunity resists. The
 * curse raises hit taken by m_fCurseHitIngrease, and a resisted roll shows the generic immune
 * text. OnAttack runs on every call, whether or not the success check or the roll passes.
 * GetDescription fills the text placeholders, and the two virtual text getters let subclasses swap
 * strings.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Curse : EffectOn
{
    /// <summary>
    /// The default is twelve in-game hours, converted to seconds through DayNight.
    /// </summary>
    public float m_fCurseDuration = DayNight.HourToInGameSecond(12);
    public float m_fCurseHitIngrease = 0.3f;

    //----------------------------------------------------------------------------------

    public EffectOn_Curse()
    {
        m_iFXIndexOnImpact = 32;
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // The curse lands only when the immunity value v is below 1 and Random.value is above
            // v. For v = 0.25 it lands about 75% of the time, and for v of 1 or more it never
            // lands.
            if (oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetFloatValue() < 1.0f && UnityEngine.Random.value > oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetFloatValue()) //1.0f beccause characteristic can be mulpiply by 2 max
            {
                Debug.Log("CURSED! " + oCharacter.name);

                // A curse already present is not stacked or re-tuned. Only its duration is raised
                // to the longer of the two, and its hit increase is left unchanged.
                CharacterModifierCurse oCharacterModifierCurse = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierCurse, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                if (oCharacterModifierCurse == null)
                {
                    oCharacterModifierCurse = new CharacterModifierCurse(m_fCurseDuration);
                    oCharacterModifierCurse.m_fAddedHitTakenModifier = m_fCurseHitIngrease;
                    oCharacterModifierCurse.AddToCharacter(oCharacter);
                }
                else
                {
                    oCharacterModifierCurse.m_fDuration = Mathf.Max(oCharacterModifierCurse.m_fDuration, m_fCurseDuration);
                }

                DisplayMessage(oCharacter, GetEffectOnTargetText(), Color.black);

                //Anim
                oCharacter.m_oCharacterDisplay.m_oHeadBalance.SetAnim(Balance.AnimBalance.TROUBLE);

                //FX
                PlayFX(oCharacter);
                oCharacter.m_oCharacterDisplay.SetAnimOnHit(oEffectSource.transform.position, ColorManager.Black);
            }
            else
            {
                DisplayMessage(oCharacter, ScriptLocalization.IMMUNE_GENERIC, Color.white);
            }
        }

        OnAttack(oEffectSource, oCharacter);
    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // The hit increase is shown as a percent and the duration as whole seconds. For example,
        // 0.3 becomes "30".
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + GetEffectDescText().Replace("[FACTOR_INCREASE]", (m_fCurseHitIngrease * 100.0f).ToString()).Replace("[DURATION]", ((int)m_fCurseDuration).ToString()) + "\n";
    }

    //----------------------------------------------------------------------------------


    public virtual string GetEffectDescText()
    {
        return ScriptLocalization.EFFECT_CURSE;
    }

    //----------------------------------------------------------------------------------

    public virtual string GetEffectOnTargetText()
    {
        return ScriptLocalization.CURSE;
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.WOUND;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // Gives 1 minus immunity, so immunity 0.25 yields 0.75, and immunity above 1 yields a
        // negative score.
        return 1.0f - oCharacter.m_oCharacterCarac.m_oImmunToCurseBless.GetFloatValue();
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fCurseDuration"] = JToken.FromObject(m_fCurseDuration);
        oData["m_fCurseHitIngrease"] = JToken.FromObject(m_fCurseHitIngrease);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fCurseDuration", ref m_fCurseDuration);
        oData.GetDataVerif("m_fCurseHitIngrease", ref m_fCurseHitIngrease);
    }
}
