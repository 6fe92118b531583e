/*
 * Bleed is a temporary periodic-damage modifier. It shows each hit as red floating text and keeps
 * a bleed status icon on the character's display from AddModifier until RemoveModifier.
 */
using UnityEngine;

public class CharacterModifierBleed : CharacterModifierDamagePeriodTemporary {

    public CharacterModifierBleed() : base()
    {
    }

    public CharacterModifierBleed(float fDuration, float fDamagePerHit) : base(fDuration, fDamagePerHit)
    {
    }

    public override void DisplayDamage(int iHit, Vector3 vPosition)
    {
        // The hit is shown as a negative amount with the localized label, so iHit 12 shows "-12"
        // followed by the bleed text.
        TextFeedBack.m_sTextFeedBack.DisplayText(string.Format("-{0} {1}", iHit, ScriptLocalization.BLEED), vPosition, false, Color.red, 0.5f);
    }

    public override void AddModifier()
    {
        base.AddModifier();
        m_oCharacter.m_oCharacterDisplay.AddStatusText(MonoExt.GetSpriteRichText("ICON_Status_Bleed"));
    }

    public override void RemoveModifier()
    {
        base.RemoveModifier();
        // The rich text is built the same way as in AddModifier, so both calls pass matching
        // status text.
        m_oCharacter.m_oCharacterDisplay.RemoveStatusText(MonoExt.GetSpriteRichText("ICON_Status_Bleed"));
    }
}
