/*
 * Heals a fraction of the life a character is missing, scaled by its heal-taken factor, and shows
 * the amount healed. OnAttack runs on every call. This class can only be built with the fraction
 * passed in.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_HealToFull : EffectOn
{
    /// <summary>
    /// The 0.5 initializer is always replaced by the constructor argument, or later by GetData.
    /// </summary>
    public float m_fFactoToFullHeal = 0.5f;

    //----------------------------------------------------------------------------------

    public EffectOn_HealToFull(float fFactoToFullHeal)
    {
        m_fFactoToFullHeal = fFactoToFullHeal;
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // With full life 100, life 40, fraction 0.5 and factor 1, the heal is (100 - 40) * 0.5
            // = 30 and life becomes 70.
            float fHealedAmount = (oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue() - oCharacter.m_oCharacterVital.m_fLife) * m_fFactoToFullHeal *oCharacter.m_oCharacterCarac.m_fHealTakenFactor;

            oCharacter.m_oCharacterVital.m_fLife += fHealedAmount;

            Color oNumberColor = Character.GetColorType(oCharacter.m_eCharacterFamily, oCharacter.m_oCharaterAI.IsControlled());
            // The amount is truncated to int. A heal below 1 becomes 0, which formats as an empty
            // string.
            DisplayMessage(oCharacter, ((int)fHealedAmount).ToString("+##.##;-##.##;##.##"), oNumberColor);
        }

        OnAttack(oEffectSource, oCharacter);
    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // The fraction is shown as a percent, so 0.5 becomes "50".
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_HEAL_TO_FULL.Replace("[FACTOR]", ((int)(m_fFactoToFullHeal * 100.0f)).ToString()) + "\n";
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.HEAL;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // Computed the same way as in EffectOn_Heal: the missing share of full life.
        return 1.0f - (oCharacter.m_oCharacterVital.m_fLife / oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["m_fFactoToFullHeal"] = JToken.FromObject(m_fFactoToFullHeal);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_fFactoToFullHeal", ref m_fFactoToFullHeal);
    }

}
