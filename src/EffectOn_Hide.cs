/*
 * Hides a character for m_fDuration seconds by adding a CharacterModifierHideTemporary, or by
 * lengthening one already present. It shows no message and calls neither OnAttack nor OnSupport.
 * Map objects are ignored.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;

public class EffectOn_Hide : EffectOn
{
    /// <summary>
    /// The default of 0 means a loaded or configured value is needed for any lasting hide.
    /// </summary>
    public float m_fDuration = 0;

    public EffectOn_Hide()
    { }
    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            // Only one hide modifier is kept. A new hit only raises its remaining duration: with 2
            // s left and 5 s applied it becomes 5, and with 8 s left it stays 8.
            CharacterModifierHideTemporary oModifier = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierHideTemporary, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
            if (oModifier == null)
            {
                oModifier = new CharacterModifierHideTemporary(m_fDuration);
                oModifier.AddToCharacter(oCharacter);
            }
            else
            {
                oModifier.m_fDuration = Mathf.Max(oModifier.m_fDuration, m_fDuration);
            }
        }

    }

    //----------------------------------------------------------------------------------

    public override void EffectOnObjectOnMap(GameObject oEffectSource, ObjectOnMap oObjectOnMap)
    { }



    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // The duration is truncated to whole seconds for display.
        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + ScriptLocalization.EFFECT_HIDE + " " + ScriptLocalization.EFFECT_DURING + " " + (int)m_fDuration + " " + ScriptLocalization.EFFECT_SECOND + "\n";
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.BUFF;
    }


    //----------------------------------------------------------------------------------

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
