/*
 * Poison is a temporary periodic-damage modifier, like bleed. Its hits show as green floating
 * text, and a poison status icon stays on the character's display from AddModifier until
 * RemoveModifier.
 */
using UnityEngine;

public class CharacterModifierPoison : CharacterModifierDamagePeriodTemporary {

    public CharacterModifierPoison() : base()
    {
    }

    public CharacterModifierPoison(float fDuration, float fDamagePerHit) : base(fDuration, fDamagePerHit)
    {
    }

    public override void DisplayDamage(int iHit, Vector3 vPosition)
    {
        // An iHit of 7 shows as "-7" followed by the localized poisoned label, in green, with the
        // same 0.5f argument that bleed passes.
        TextFeedBack.m_sTextFeedBack.DisplayText(string.Format("-{0} {1}", iHit, ScriptLocalization.POISONED), vPosition, false, Color.green, 0.5f);
    }

    public override void AddModifier()
    {
        base.AddModifier();
        m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Poison"));
    }

    public override void RemoveModifier()
    {
        // The base removal runs before the poison icon text is taken off the display.
        base.RemoveModifier();
        m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Poison"));
    }

}
