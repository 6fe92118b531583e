/*
 * Turns a TraitsType into a ready CharacterTraits object and gives each type its localized name.
 * CreateTraits picks one concrete trait class per type and hands it the field of the given
 * CharacterCarac that the trait acts on, together with fixed tuning numbers. Some types wrap
 * several sub-traits in a TraitsMultiple, so one type can change more than one stat. GetTraitsName
 * supplies the display name for most of these constructions. GetTraitsDescription builds a
 * temporary trait on a blank CharacterCarac only to read its filled-in description.
 */
using System.Collections.Generic;
using UnityEngine;

public class CharacterTraitsManager : Singleton<CharacterTraitsManager>
{
    /// <summary>
    /// Each call returns a new trait object; a type with no case falls through to the null at the
    /// end. The CharacterCarac argument only supplies the stat field each trait is bound to, so the
    /// trait acts on whichever character's carac was passed.
    /// </summary>
    public CharacterTraits CreateTraits(TraitsType eTraitsType, Character.CharacterCarac oCharacterCharac)
    {
        switch(eTraitsType)
        {
        
            // Same class and target as FIRE_RESISTANT, but with an amount of 1f instead of 0.6f
            // and the fire-proof name from GetTraitsName.
            case TraitsType.FIRST_POSITIVE_RANDOM_TRAITS:
                return new TraitsAttributsAdd(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_IMMUNE_FIRE, oCharacterCharac.m_oImmunToFire, 1f, true);

            case TraitsType.FIRE_RESISTANT:
                return new TraitsAttributsAdd(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_IMMUNE_FIRE, oCharacterCharac.m_oImmunToFire, 0.6f, true);

            case TraitsType.POISON_RESIST:
                return new TraitsAttributsAdd(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_POISON_RESISTANCE, oCharacterCharac.m_oImmunToPoison, 0.7f, true);

            case TraitsType.BLEED_RESIST:
                return new TraitsAttributsAdd(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_BLEED_RESIST, oCharacterCharac.m_oImmunToBleed, 0.5f, true);

            // The two sub-traits carry their own resist names instead of GetTraitsName, and weaker
            // amounts than the standalone traits (poison 0.5 vs 0.7, bleed 0.4 vs 0.5). The
            // wrapper has NO_TEXT as its description, so the visible text comes from the parts.
            case TraitsType.POISON_BLEED:
                {
                    TraitsAttributsAdd poisonResist = new TraitsAttributsAdd(eTraitsType, LocalizeEnum.TRAITS_POISON_RESIST, LocalizeEnum.TRAITS_DESC_POISON_RESISTANCE, oCharacterCharac.m_oImmunToPoison, 0.5f, true);
                    TraitsAttributsAdd bleedResit = new TraitsAttributsAdd(eTraitsType, LocalizeEnum.TRAITS_BLEED_RESIST, LocalizeEnum.TRAITS_DESC_BLEED_RESIST, oCharacterCharac.m_oImmunToBleed, 0.4f, true);

                    List<CharacterTraits> traitList = new List<CharacterTraits>();
                    traitList.Add(poisonResist);
                    traitList.Add(bleedResit);
                    return new TraitsMultiple(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.NO_TEXT, traitList);
                }

            // A negative percentage of -0.2f on the daily food ration, the opposite sign of the
            // +0.2f eat part used in WALKING_EAT and LIFE_FOOD.
            case TraitsType.SMALL_STOMACH:
                return new TraitsAttributsPercentage(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_EAT_RATIO, oCharacterCharac.m_iFoodRationEatPerDay, -0.2f);

            case TraitsType.ADRENALIN_JUNKY:
                return new TraitsAttributsPercentage(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_SLEEP_HOUR, oCharacterCharac.m_fSleepHourNeeded, -0.3f);

            case TraitsType.LIGHT_FEET:
                return new TraitsAttributsPercentage(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_WALKING_SPEED, oCharacterCharac.m_fWalkingSpeed, 0.3f);

            case TraitsType.STAMINA:
                return new TraitsAttributsPercentage(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_STAMINA, oCharacterCharac.m_fMaxStamina, 0.3f);

            case TraitsType.MAX_LIFE_FULL:
                return new TraitsAttributsPercentage(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_MAX_LIFE, oCharacterCharac.m_fFullLife, 0.3f);

            case TraitsType.SUN_BRUN:
                return new TraitsAttributsSunBurn(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_SUN_BRUN, 1, 1, 0.5f, 1);

            // Decaying arguments are, in order: the fraction of full life at which draining stops,
            // the life lost per period, the period length in days, and the floating message. LIGHT
            // stops at 50% and drains 15 per day; HARD stops at 20% and drains 20 per day.
            case TraitsType.LIGHT_DECAYING:
                return new TraitsAttributsDecaying(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_DECAYING, 0.5f, 15, 1, ScriptLocalization.DECAYING);

            case TraitsType.HARD_DECAYING:
                return new TraitsAttributsDecaying(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_DECAYING, 0.2f, 20, 1, ScriptLocalization.DECAYING);

            // A stop fraction of 0 means draining continues for as long as life is above zero, at
            // 30 per day.
            case TraitsType.DYING_DECAY:
                return new TraitsAttributsDecaying(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_DECAYING_TO_DEATH, 0, 30, 1, ScriptLocalization.DECAYING);

            // The period is the database's starving hours turned into days (÷24) and split into 20
            // equal periods, losing 2 life each. For example, 48 hours gives 2 days and a period
            // of 0.1 day, so 40 life is lost over the whole span.
            case TraitsType.STARVING_DIEING:
                return new TraitsAttributsDecaying(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_STARVING_DIEING, 0, 2, GamePlayDataBase.Instance.VICTIM_STARVING_BEFORE_DIE_HOUR._ValueF / 24 / 20, ScriptLocalization.TRAITS_STARVING_DIEING);

            // Costs 2 life when a throw attack starts and heals 1 life per ration eaten (see
            // TraitsSqueleton).
            case TraitsType.SQUELETON:
                return new TraitsSqueleton(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_SKELETON, 2, 1);

            // A multiplier of 0.5 halves the cooldown of an equipped weapon; TraitsWeaponCooldown
            // divides it back on unequip.
            case TraitsType.WEAPON_COOLDOWN:
                return new TraitsWeaponCooldown(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_WEAPON_COOLDOWN, 0.5f);

            case TraitsType.NOT_SCARY:
                return new TraitsNotScary(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_NOT_SCARY);

            case TraitsType.WALKING_EAT:
                {
                    // Both parts use NO_TEXT as their name, so only the wrapper shows a title.
                    TraitsAttributsPercentage walkingSpeed = new TraitsAttributsPercentage(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_WALKING_SPEED, oCharacterCharac.m_fWalkingSpeed, 0.3f);
                    TraitsAttributsPercentage eat = new TraitsAttributsPercentage(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_EAT_RATIO, oCharacterCharac.m_iFoodRationEatPerDay, 0.2f);
                    
                    List<CharacterTraits> traitList = new List<CharacterTraits>();
                    traitList.Add(walkingSpeed);
                    traitList.Add(eat);
                    return new TraitsMultiple(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.NO_TEXT, traitList);
                }

            case TraitsType.LIFE_FOOD:
                 {
                     TraitsAttributsPercentage life = new TraitsAttributsPercentage(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_MAX_LIFE, oCharacterCharac.m_fFullLife, 0.3f);
                     TraitsAttributsPercentage eat = new TraitsAttributsPercentage(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_EAT_RATIO, oCharacterCharac.m_iFoodRationEatPerDay, 0.2f);

                     List<CharacterTraits> traitList = new List<CharacterTraits>();
                     traitList.Add(life);
                     traitList.Add(eat);
                     return new TraitsMultiple(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.NO_TEXT, traitList);
                 }

            case TraitsType.MULTITASK:
                // Adds a flat 2 to the maximum task tokens.
                return new TraitsAttributsAdd(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_MORE_TOKEN, oCharacterCharac.m_iMaxTaskTokenAvailabe, 2, false);

            case TraitsType.IMMUNE_SLOW_DOWN_GROUND:
                return new TraitsImmuneSlowDown(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_IMMUNE_SLOW_DOWN_GROUND_DESC);

            case TraitsType.EASY_GOING:
                return new TraitsMood(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_LOYALTY, MoodEventType.MOOD_TRAITS_EASY_GOING);

            case TraitsType.RELAXED:
                return new TraitsMood(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_LOYALTY, MoodEventType.MOOD_TRAITS_RELAXED);

            case TraitsType.STRESSED:
                return new TraitsMood(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.TRAITS_DESC_LOYALTY, MoodEventType.MOOD_TRAITS_STRESSED);

            case TraitsType.SMART_ASS:
                {
                    // m_iTask_Bonus is indexed by the task group enum cast to int, so its order
                    // must match TaskGroupType. Each group gets a flat +2, and a mood event is
                    // added as a third part.
                    TraitsAttributsAdd communicationWork = new TraitsAttributsAdd(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_COMMUNICATION, oCharacterCharac.m_iTask_Bonus[(int)TaskManager.TaskGroupType.COMMUNICATION], 2, false);
                    TraitsAttributsAdd laboWork = new TraitsAttributsAdd(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_LABORATORY, oCharacterCharac.m_iTask_Bonus[(int)TaskManager.TaskGroupType.LABORATORY], 2, false);
                    TraitsMood smartAss = new TraitsMood(eTraitsType, LocalizeEnum.NO_TEXT, LocalizeEnum.TRAITS_DESC_LOYALTY, MoodEventType.MOOD_TRAITS_SMART_ASS);

                    List<CharacterTraits> traitList = new List<CharacterTraits>();
                    traitList.Add(communicationWork);
                    traitList.Add(laboWork);
                    traitList.Add(smartAss);

                    return new TraitsMultiple(eTraitsType, GetTraitsName(eTraitsType), LocalizeEnum.NO_TEXT, traitList);
                }
        }

        // Reached only for a type with no case above; callers that use the result directly, such
        // as GetTraitsDescription, would fail on null.
        return null;
    }

    /// <summary>
    /// Gives a name for each of the 26 types that CreateTraits builds; any other type trips
    /// Error.Assert and falls back to NO_TEXT.
    /// </summary>
    public LocalizeEnum GetTraitsName(TraitsType eTraitsType)
    {
        switch(eTraitsType)
        { 
            case TraitsType.FIRST_POSITIVE_RANDOM_TRAITS:
                return LocalizeEnum.TRAITS_FIRE_PROOF;

            case TraitsType.FIRE_RESISTANT:
                return LocalizeEnum.TRAITS_FIRE_RESISTANT;

            case TraitsType.POISON_RESIST:
                return LocalizeEnum.TRAITS_POISON_RESIST;

            case TraitsType.BLEED_RESIST:
                return LocalizeEnum.TRAITS_BLEED_RESIST;

            case TraitsType.POISON_BLEED:
                return LocalizeEnum.TRAITS_POISON_BLEED;

            case TraitsType.SMALL_STOMACH:
                return LocalizeEnum.TRAITS_SMALL_STOMACH;

            case TraitsType.ADRENALIN_JUNKY:
                return LocalizeEnum.TRAITS_ADRENALIN_JUNKY;

            case TraitsType.LIGHT_FEET:
                return LocalizeEnum.TRAITS_LIGHT_FEET;

            case TraitsType.STAMINA:
                return LocalizeEnum.TRAITS_STAMINA;

            case TraitsType.MAX_LIFE_FULL:
                return LocalizeEnum.TRAITS_MAX_LIFE_FULL;

            case TraitsType.WALKING_EAT:
                return LocalizeEnum.TRAITS_WALKING_EAT;

            case TraitsType.LIFE_FOOD:
                return LocalizeEnum.TRAITS_LIFE_FOOD;

            case TraitsType.MULTITASK:
                return LocalizeEnum.TRAITS_MULTITASK;

            case TraitsType.IMMUNE_SLOW_DOWN_GROUND:
                return LocalizeEnum.TRAITS_IMMUNE_SLOW_DOWN_GROUND;

            case TraitsType.SUN_BRUN:
                return LocalizeEnum.TRAITS_SUN_BRUN;

            case TraitsType.LIGHT_DECAYING:
                return LocalizeEnum.TRAITS_LIGHT_DECAYING;

            case TraitsType.HARD_DECAYING:
                return LocalizeEnum.TRAITS_HARD_DECAYING;

            case TraitsType.DYING_DECAY:
                return LocalizeEnum.TRAITS_DYING_DECAY;

            case TraitsType.STARVING_DIEING:
                return LocalizeEnum.TRAITS_STARVING_DIEING;

            case TraitsType.SQUELETON:
                return LocalizeEnum.TRAITS_SKELETON;

            case TraitsType.WEAPON_COOLDOWN:
                return LocalizeEnum.TRAITS_WEAPON_COOLDOWN;

            case TraitsType.NOT_SCARY:
                return LocalizeEnum.TRAITS_NOT_SCARY;

            case TraitsType.EASY_GOING:
                return LocalizeEnum.TRAITS_EASY_GOING;

            case TraitsType.RELAXED:
                return LocalizeEnum.TRAITS_RELAXED;

            case TraitsType.STRESSED:
                return LocalizeEnum.TRAITS_STRESSED;

             case TraitsType.SMART_ASS:
                return LocalizeEnum.TRAITS_SMART_ASS;
        }

        Error.Assert(false);
        return LocalizeEnum.NO_TEXT;
    }

    public string GetTraitsDescription(TraitsType eTraitsType)
    {
            // The blank carac is enough because descriptions here read only constructor constants
            // or database rows. Decaying types still read the DayNight singleton in their
            // constructor, so it must already exist.
            return CreateTraits(eTraitsType, new Character.CharacterCarac()).GetDescription();
    }
}
