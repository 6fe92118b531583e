/*
 * Strips curse, poison, food sickness, bleed and temporary burning modifiers from a character's
 * temporary modifier list, with four flags choosing which groups are cleared. EffectOnCharacter
 * removes them only when SuccessfulOnCharacter passes. OnSupport, the flash and the text messages
 * run only if at least one modifier was actually removed. Usefullness rates a target 1 when any
 * flagged modifier is present and 0 otherwise. AddData and GetData write and read the four flags
 * under their own field names, after the base fields.
 */
using UnityEngine;
using Newtonsoft.Json.Linq;


public class EffectOn_Cure : EffectOn
{
    /// <summary>
    /// Each flag turns on one group of removals in EffectOnCharacter and Usefullness. All default
    /// to false, so a new instance cures nothing until flags are set directly or loaded through
    /// GetData.
    /// </summary>
    public bool m_bHealCurse = false;
    public bool m_bHealPoison = false;
    public bool m_bHealBleed = false;
    public bool m_bHealFire = false;

    //----------------------------------------------------------------------------------

    public EffectOn_Cure()
    {
        m_iFXIndexOnImpact = 32;
    }

    //----------------------------------------------------------------------------------

    public override void EffectOnCharacter(GameObject oEffectSource, Character oCharacter)
    {
        // Set as soon as any modifier is removed, and it gates all feedback below, so casting this
        // on a character with nothing to cure shows no flash, no text and skips OnSupport.
        bool bSuccessful = false;
        Color oFXFlashColor = Color.white;

        // Three message slots, where empty means nothing to display. Curse fills the first, poison
        // and sickness share the second, and bleed and fire share the third, so at most three
        // messages appear per call.
        string strMessageCurse = string.Empty;
        string strMessageSick = string.Empty;
        string strMessageBleed = string.Empty;

        // When this check fails, every removal is skipped and bSuccessful stays false.
        if (SuccessfulOnCharacter(oCharacter) == true)
        {
            //Cure Curse
            if (m_bHealCurse == true)
            {
                // The lookup is repeated after each removal instead of walking the list. The loop
                // only stops once the lookup returns null, so each RemoveFromCharacter call must
                // take that modifier out of m_oCharacterTempModifierList.
                CharacterModifierCurse oCharacterModifierCurse = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierCurse, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                while (oCharacterModifierCurse != null)
                {
                    bSuccessful = true;

                    // The text is assigned only the first time, so removing two curses still
                    // yields a single curse message.
                    if (strMessageCurse == string.Empty)
                        strMessageCurse = ScriptLocalization.EFFECT_CURED_CURSE;

                    oCharacterModifierCurse.RemoveFromCharacter();

                    oCharacterModifierCurse = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierCurse, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                }
            }

            //Cure Poison
            if (m_bHealPoison == true)
            {
                CharacterModifierPoison oCharacterModifierPoison = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierPoison, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                while (oCharacterModifierPoison != null)
                {
                    bSuccessful = true;

                    if (strMessageSick == string.Empty)
                        strMessageSick = ScriptLocalization.EFFECT_CURED_POISON;

                    oCharacterModifierPoison.RemoveFromCharacter();

                    oCharacterModifierPoison = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierPoison, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                }

                // Food sickness is cleared under the same poison flag and writes into the same
                // message slot as poison.
                CharacterModifierEffectSick oCharacterModifierEffectSick = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierEffectSick, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                while (oCharacterModifierEffectSick != null)
                {
                    bSuccessful = true;

                    // The food poison text is appended at most once. After a poison removal the
                    // slot holds the poison text, then one space and the food text. If there was
                    // no poison, the slot first becomes one space and then gets another space plus
                    // the food text.
                    if (strMessageSick.Contains(ScriptLocalization.EFFECT_CURED_FOOD_POISON) == false)
                    {
                        if (strMessageSick == string.Empty)
                            strMessageSick += " ";

                        strMessageSick += " " + ScriptLocalization.EFFECT_CURED_FOOD_POISON;
                    }

                    oCharacterModifierEffectSick.RemoveFromCharacter();

                    oCharacterModifierEffectSick = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierEffectSick, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                }
            }

            //Cure Bleed
            if (m_bHealBleed == true)
            {
                CharacterModifierBleed oCharacterModifierBleed = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBleed, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                while (oCharacterModifierBleed != null)
                {
                    bSuccessful = true;

                    if (strMessageBleed == string.Empty)
                        strMessageBleed = ScriptLocalization.EFFECT_CURED_BLEED;

                    oCharacterModifierBleed.RemoveFromCharacter();

                    oCharacterModifierBleed = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBleed, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                }
            }

            //Cure Fire
            if (m_bHealFire == true)
            {
                // Burning modifiers are cleared under the fire flag, and they write the bleed text
                // into the bleed slot.
                CharacterModifierBurningTemporary oCharacterModifierFire = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBurningTemporary, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                while (oCharacterModifierFire != null)
                {
                    bSuccessful = true;

                    if (strMessageBleed == string.Empty)
                        strMessageBleed = ScriptLocalization.EFFECT_CURED_BLEED;

                    oCharacterModifierFire.RemoveFromCharacter();

                    oCharacterModifierFire = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBurningTemporary, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
                }
            }
        }

        if (bSuccessful == true)
        {
            // Unlike EffectOn_Heal, which calls OnSupport even when its check fails, this effect
            // calls it only after something was really cured.
            OnSupport(oEffectSource, oCharacter);

            //Flash
            CureFX(oCharacter, oFXFlashColor);

            //Text
            if (strMessageCurse != string.Empty)
                DisplayMessage(oCharacter, strMessageCurse, Color.white);

            if (strMessageSick != string.Empty)
                DisplayMessage(oCharacter, strMessageSick, Color.white);

            if (strMessageBleed != string.Empty)
                DisplayMessage(oCharacter, strMessageBleed, Color.white);
        }
    }
    //----------------------------------------------------------------------------------

    void CureFX(Character oCharacter, Color oColor)
    {
        // Plays the impact FX, then tints the sprite with the given colour for 0.3 seconds. The
        // tint is skipped when the character has no GameSpriteColor or is inactive in the
        // hierarchy.
        PlayFX(oCharacter);

        GameSpriteColor oSpriteColor = oCharacter.GetComponent<GameSpriteColor>();

        if (oSpriteColor != null && oCharacter.gameObject.activeInHierarchy == true)
            oSpriteColor.ColorAnimHit(oColor, 0.3f);
    }

    //----------------------------------------------------------------------------------

    public override string GetDescription(int iIdentation)
    {
        // The enabled texts are joined with no separator, and m_bHealFire adds no text. With only
        // the fire flag set, the result is the base description followed by an indented empty
        // line.
        string strAddingDesc = string.Empty;

        if (m_bHealCurse == true)
            strAddingDesc += ScriptLocalization.EFFECT_CURE_CURSE;

        if (m_bHealPoison == true)
            strAddingDesc += ScriptLocalization.EFFECT_CURE_POISON;

        if (m_bHealBleed == true)
            strAddingDesc += ScriptLocalization.EFFECT_CURE_BLEED;

        return base.GetDescription(iIdentation) + new string(' ', iIdentation) + strAddingDesc + "\n";
    }

    //----------------------------------------------------------------------------------

    public override EffectType GetEffectType()
    {
        return EffectType.HEAL;
    }

    //----------------------------------------------------------------------------------

    public override float Usefullness(Character oCharacter)
    {
        // Returns 1 at the first enabled group that has a matching modifier on the target, and 0
        // otherwise. No partial scores are produced.
        if (m_bHealCurse == true)
        {
            CharacterModifierCurse oCharacterModifierCurse = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierCurse, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
            if (oCharacterModifierCurse != null)
                return 1.0f;
        }

        if (m_bHealPoison == true)
        {
            // Under the poison flag, only CharacterModifierPoison is looked up here.
            CharacterModifierPoison oCharacterModifierBleed = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierPoison, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
            if (oCharacterModifierBleed != null)
                return 1.0f;
        }

        if (m_bHealBleed == true)
        {
            CharacterModifierBleed oCharacterModifierBleed = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBleed, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
            // This while returns on its first pass, so it acts as a single check.
            while (oCharacterModifierBleed != null)
                return 1.0f;
        }

        if (m_bHealFire == true)
        {
            CharacterModifierBurningTemporary oCharacterModifierFire = CharacterModifierManager.FindModifierOfTypeInList<CharacterModifierBurningTemporary, CharacterModifierAutoAdd>(oCharacter.m_oCharacterTempModifierList);
            while (oCharacterModifierFire != null)
                return 1.0f;
        }

        return 0.0f;
    }

    public override void AddData(JObject oData)
    {
        // Base fields are written first. The keys are the field names, and GetData reads them back
        // with the same strings.
        base.AddData(oData);
        oData["m_bHealCurse"] = JToken.FromObject(m_bHealCurse);
        oData["m_bHealPoison"] = JToken.FromObject(m_bHealPoison);
        oData["m_bHealBleed"] = JToken.FromObject(m_bHealBleed);
        oData["m_bHealFire"] = JToken.FromObject(m_bHealFire);
    }

    public override void GetData(JObject oData)
    {
        base.GetData(oData);
        oData.GetDataVerif("m_bHealCurse", ref m_bHealCurse);
        oData.GetDataVerif("m_bHealPoison", ref m_bHealPoison);
        oData.GetDataVerif("m_bHealBleed", ref m_bHealBleed);
        oData.GetDataVerif("m_bHealFire", ref m_bHealFire);
    }
}
