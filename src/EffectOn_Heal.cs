/*
 * Adds a fixed amount of life, scaled by the target's heal-taken factor, then plays FX, shows the
 * amount in a family-dependent colour and plays a sound. OnSupport runs on every call, even when
 * the success check fails. Usefullness is the fraction of life missing.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Heal : EffectOn
{
    public float m_fHeal = 1.0f;
    public SoundName m_oSoundOnHeal = SoundName.HEAL;

    //----------------------------------------------------------------------------------

    public EffectOn_Heal()
    { }
    //----------------------------------------------------------------------------------

    public EffectOn_Heal(float fHeal)
    {
        m_fHeal = fHeal;
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // Life is not clamped to full life here. With m_fHeal 10 and a factor of 0.5, life
            // rises by 5.
            oCharacter.m_oCharacterVital.m_fLife += m_fHeal * oCharacter.m_oCharacterCarac.m_fHealTakenFactor;

            PlayFX(oCharacter);

            Color oNumberColor = Character.GetColorType(oCharacter.m_eCharacterFamily, oCharacter.m_oCharaterAI.IsControlled());
            // The text shows the unscaled m_fHeal, truncated to int, so the example above reads
            // "+10".
            DisplayMessage(oCharacter, ((int)m_fHeal).ToString("+##.##;-##.##;##.##") + " " + ScriptLocalization.EFFECT_HEAL, oNumberColor);
            SoundManager.m_sSoundManager.PlayGameSound(m_oSoundOnHeal, oCharacter.transform.position);
        }

        OnSupport(oEffectSource, oCharacter);
    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    { 
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) +  ScriptLocalization.EFFECT_HEAL + " " + ((int)m_fHeal).ToString("+##.##;-##.##;##.##") + " " + ScriptLocalization.EFFECT_LIFE_POINT + "\n";
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.HEAL;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // A character at 30 of 100 life scores 0.7, and one at full life scores 0.
        return 1.0f - (oCharacter.m_oCharacterVital.m_fLife / oCharacter.m_oCharacterCarac.m_fFullLife.GetFloatValue());
    }

    public override void AddData(JObject oData)
    {
        base.AddData(oData);
        oData["Heal"] = JToken.FromObject(m_fHeal);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("Heal", ref m_fHeal);
    }

}
