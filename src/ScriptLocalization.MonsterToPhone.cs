/*
 * Maps each fixed text key to a string by reading that key's own table at one shared index held by
 * LocalizationManager, the type this using directive brings in. Every property follows the same
 * shape: a read-only static getter named after the key, whose body indexes the table with the same
 * name plus an OnLanguage suffix. Nothing is cached, so each read uses the index as it stands at
 * that moment, and changing the index changes what every getter returns at once. One index serves
 * every table, so all the tables must keep the same language in the same slot for the output to
 * stay consistent.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
    /// <summary>
    /// Adding a key takes two things: a getter here and a table named after the key plus
    /// OnLanguage. The getter body names that table directly, so renaming the table without editing
    /// the getter stops the class from compiling.
    /// </summary>
    public static string MONSTER_DESC_SKELETON
    {
        get
        {
            // The shared index is read on every call, not stored. A caller that kept the returned
            // string keeps the old text after the index changes, but reading the property again
            // picks up the new slot.
            return ScriptLocalization.MONSTER_DESC_SKELETONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// There is no range check and no fallback. If the shared index lies past the end of this
    /// table, the indexer decides what happens and no other language's text is used instead. Every
    /// table must therefore have an entry for each index the manager can hold.
    /// </summary>
    public static string MONSTER_DESC_SUCCUBUS
    {
        get
        {
            // Worked case: with the shared index at 1, this returns element 1 of
            // MONSTER_DESC_SUCCUBUSOnLanguage. If that table orders its languages differently from
            // the skeleton table, the two getters return text in two different languages at the
            // same moment.
            return ScriptLocalization.MONSTER_DESC_SUCCUBUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_DESC_TYRE
    {
        get
        {
            // The element comes back exactly as stored. An empty or null entry in the table
            // reaches the caller unchanged, because nothing sits between the lookup and the
            // return.
            return ScriptLocalization.MONSTER_DESC_TYREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The getter takes no arguments and has no setter, so a caller cannot ask for another language
    /// on a single call. Getting other text means changing the shared index, and that affects every
    /// key at once.
    /// </summary>
    public static string MONSTER_DESC_WEREWOLF
    {
        get
        {
            return ScriptLocalization.MONSTER_DESC_WEREWOLFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_DESC_ZOMBIE
    {
        get
        {
            // This is the same lookup as the other getters. Only the table name differs, so
            // changing how all keys are resolved means editing each getter one by one.
            return ScriptLocalization.MONSTER_DESC_ZOMBIEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Each property reads only its own table, so no two keys share storage. Changing one key's
    /// text for one language leaves every other key untouched.
    /// </summary>
    public static string MONSTER_EARTHQUAKE
    {
        get
        {
            return ScriptLocalization.MONSTER_EARTHQUAKEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_GAZ_GRENADE and MONSTER_NEURO_GAZ_GRENADE read separate tables even though one name
    /// contains the other. Matching is by whole name, so editing one table has no effect on the
    /// other.
    /// </summary>
    public static string MONSTER_GAZ_GRENADE
    {
        get
        {
            return ScriptLocalization.MONSTER_GAZ_GRENADEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_GOTO, MONSTER_GOTO_AND_STAY, MONSTER_GOTO_HIDE and MONSTER_GOTO_HIDE_EXTRA_INFO are
    /// four independent keys. A longer name never falls back to a shorter one, so an empty entry in
    /// a longer key's table is not filled from the shorter key's table.
    /// </summary>
    public static string MONSTER_GOTO
    {
        get
        {
            return ScriptLocalization.MONSTER_GOTOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_GOTO_AND_STAY
    {
        get
        {
            return ScriptLocalization.MONSTER_GOTO_AND_STAYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_GOTO_HIDE
    {
        get
        {
            return ScriptLocalization.MONSTER_GOTO_HIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_GOTO_HIDE_EXTRA_INFO
    {
        get
        {
            return ScriptLocalization.MONSTER_GOTO_HIDE_EXTRA_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The return is the whole body: no formatting, trimming or placeholder substitution happens
    /// here. Any tokens inside the stored text reach the caller as they are, and filling them in is
    /// left to the caller.
    /// </summary>
    public static string MONSTER_GRAB
    {
        get
        {
            return ScriptLocalization.MONSTER_GRABOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_HIDE
    {
        get
        {
            return ScriptLocalization.MONSTER_HIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_HOWL
    {
        get
        {
            return ScriptLocalization.MONSTER_HOWLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_HYPNOTIZE
    {
        get
        {
            return ScriptLocalization.MONSTER_HYPNOTIZEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_INFECT and MONSTER_INFECT_ZOMBIE share a prefix but nothing else. Each indexes its
    /// own table with the same shared index.
    /// </summary>
    public static string MONSTER_INFECT
    {
        get
        {
            return ScriptLocalization.MONSTER_INFECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_INFECT_ZOMBIE
    {
        get
        {
            return ScriptLocalization.MONSTER_INFECT_ZOMBIEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The getter has no side effects. Reading it any number of times, in any order relative to the
    /// other keys, returns the same element as long as the shared index and the table stay the
    /// same.
    /// </summary>
    public static string MONSTER_JUMP_INFECT
    {
        get
        {
            return ScriptLocalization.MONSTER_JUMP_INFECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_JUMP_ZONE
    {
        get
        {
            return ScriptLocalization.MONSTER_JUMP_ZONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_LOCK_THE_DOOR and MONSTER_UNLOCK_DOOR differ in more than a prefix. Each name must
    /// match its table exactly, so neither can be derived from the other.
    /// </summary>
    public static string MONSTER_LOCK_THE_DOOR
    {
        get
        {
            return ScriptLocalization.MONSTER_LOCK_THE_DOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_NEURO_GAZ_GRENADE
    {
        get
        {
            return ScriptLocalization.MONSTER_NEURO_GAZ_GRENADEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_OPENING_DOOR
    {
        get
        {
            return ScriptLocalization.MONSTER_OPENING_DOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The MONSTER_PANEL_ prefix is only part of each name. Nothing in this class groups these
    /// keys, iterates over them or looks them up by prefix, so a caller needing all of them reads
    /// each property in turn.
    /// </summary>
    public static string MONSTER_PANEL_ATTRIBUT
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_ATTRIBUTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_CARACTERISTIC
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_CARACTERISTICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_DAILY_FOOD
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_DAILY_FOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_FIGHT
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_FIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_MONSTER_TYPE
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_MONSTER_TYPEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_NEEDS
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_NEEDSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The shared index is also the only input here. Two reads of this property in one frame return
    /// different text only if the index or the table changed between them.
    /// </summary>
    public static string MONSTER_PANEL_RESISTANCE
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_RESISTANCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_SKILLS
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_SKILLSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_STATUS
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_STATUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_TASK
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_TASKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_TRAITS
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_TRAITSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PANEL_WALKING_SPEED
    {
        get
        {
            return ScriptLocalization.MONSTER_PANEL_WALKING_SPEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_PSYCHIC_NEURO_BLEED and MONSTER_PSYCHIC_NEURO_MIND each have their own table, so
    /// they can differ in any language independently.
    /// </summary>
    public static string MONSTER_PSYCHIC_NEURO_BLEED
    {
        get
        {
            return ScriptLocalization.MONSTER_PSYCHIC_NEURO_BLEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PSYCHIC_NEURO_MIND
    {
        get
        {
            return ScriptLocalization.MONSTER_PSYCHIC_NEURO_MINDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PUMPKIN_GRENADE
    {
        get
        {
            return ScriptLocalization.MONSTER_PUMPKIN_GRENADEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_PUMPKIN_SPIT_FIRE
    {
        get
        {
            return ScriptLocalization.MONSTER_PUMPKIN_SPIT_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_SEQUEL_EXTRA_LIFE_ENOUGH_EVIL_POINT and
    /// MONSTER_SEQUEL_EXTRA_LIFE_NOT_ENOUGH_EVIL_POINT read separate tables. Neither getter takes
    /// or checks any game value, so choosing between the two rests entirely with the caller.
    /// </summary>
    public static string MONSTER_SEQUEL_EXTRA_LIFE_ENOUGH_EVIL_POINT
    {
        get
        {
            return ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_ENOUGH_EVIL_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_SEQUEL_EXTRA_LIFE_NOT_ENOUGH_EVIL_POINT
    {
        get
        {
            return ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_NOT_ENOUGH_EVIL_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The title key is looked up on its own. It is not combined with the two extra-life message
    /// keys above, so a caller showing title and message together makes two reads, each at the
    /// current index.
    /// </summary>
    public static string MONSTER_SEQUEL_EXTRA_LIFE_TITLE
    {
        get
        {
            return ScriptLocalization.MONSTER_SEQUEL_EXTRA_LIFE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_STITCH
    {
        get
        {
            return ScriptLocalization.MONSTER_STITCHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_SUCCUBUS_LIFE_STEAL and MONSTER_SUCCUBUS_REDISTRIBUTE are separate keys alongside
    /// MONSTER_DESC_SUCCUBUS. Changing the description text does not change either of them.
    /// </summary>
    public static string MONSTER_SUCCUBUS_LIFE_STEAL
    {
        get
        {
            return ScriptLocalization.MONSTER_SUCCUBUS_LIFE_STEALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_SUCCUBUS_REDISTRIBUTE
    {
        get
        {
            return ScriptLocalization.MONSTER_SUCCUBUS_REDISTRIBUTEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The three MONSTER_SYRINGE_ keys follow the same rule: one table each, indexed by the one
    /// shared value.
    /// </summary>
    public static string MONSTER_SYRINGE_COCKTAIL
    {
        get
        {
            return ScriptLocalization.MONSTER_SYRINGE_COCKTAILOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_SYRINGE_HEAL
    {
        get
        {
            return ScriptLocalization.MONSTER_SYRINGE_HEALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_SYRINGE_HURT
    {
        get
        {
            return ScriptLocalization.MONSTER_SYRINGE_HURTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_TAUNT
    {
        get
        {
            return ScriptLocalization.MONSTER_TAUNTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MONSTER_THROW_AXE, MONSTER_THROW_AXE_ZONE and MONSTER_THROW_MULTIPLE_AXE are three
    /// independent tables. Adding a language means adding an entry at the new index in all three,
    /// or the new slot falls outside whichever table was left short.
    /// </summary>
    public static string MONSTER_THROW_AXE
    {
        get
        {
            return ScriptLocalization.MONSTER_THROW_AXEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_THROW_AXE_ZONE
    {
        get
        {
            return ScriptLocalization.MONSTER_THROW_AXE_ZONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_THROW_MULTIPLE_AXE
    {
        get
        {
            return ScriptLocalization.MONSTER_THROW_MULTIPLE_AXEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_THROW_SPIDER_WEB
    {
        get
        {
            return ScriptLocalization.MONSTER_THROW_SPIDER_WEBOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_UNHIDE
    {
        get
        {
            return ScriptLocalization.MONSTER_UNHIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_UNLOCK_DOOR
    {
        get
        {
            return ScriptLocalization.MONSTER_UNLOCK_DOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The trailing number is part of the key, not an index into the table. Worked case: with the
    /// shared index at 2, this returns element 2 of MONSTER_WEREWOLF_TRANSFORM_1OnLanguage, and the
    /// _2 getter below returns element 2 of its own table.
    /// </summary>
    public static string MONSTER_WEREWOLF_TRANSFORM_1
    {
        get
        {
            return ScriptLocalization.MONSTER_WEREWOLF_TRANSFORM_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MONSTER_WEREWOLF_TRANSFORM_2
    {
        get
        {
            return ScriptLocalization.MONSTER_WEREWOLF_TRANSFORM_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The MOOD_ keys start here and use the identical lookup. The prefix changes nothing about how
    /// the text is found.
    /// </summary>
    public static string MOOD_BAD_EVILNESS_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_BAD_EVILNESS_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_BAD_PRESTIGE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_BAD_PRESTIGE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_CUT_MONSTER_FOR_FOOD_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_CUT_MONSTER_FOR_FOOD_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_DIFFICULTY_BONUS and MOOD_DIFFICULTY_MALUS return stored text only. No number is
    /// computed or inserted here, so any value shown next to the text comes from the caller.
    /// </summary>
    public static string MOOD_DIFFICULTY_BONUS
    {
        get
        {
            return ScriptLocalization.MOOD_DIFFICULTY_BONUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_DIFFICULTY_MALUS
    {
        get
        {
            return ScriptLocalization.MOOD_DIFFICULTY_MALUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EAT_RAW_FOOD_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EAT_RAW_FOOD_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EAT_ROTTEN_FOOD_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EAT_ROTTEN_FOOD_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EAT_WITHOUT_TABLE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EAT_WITHOUT_TABLE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EQUIPEMENT_BOOST_1_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EQUIPEMENT_BOOST_1_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EQUIPEMENT_BOOST_2_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EQUIPEMENT_BOOST_2_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_EQUIPEMENT_REDUCE_1_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_EQUIPEMENT_REDUCE_1_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The MOOD_FOOD_ keys each read a separate table. The getters know nothing about how hungry
    /// anything is, so picking MOOD_FOOD_HUNGRY_INFO, MOOD_FOOD_VERY_HUNGRY_INFO or
    /// MOOD_FOOD_STARVING_INFO is a decision for the caller.
    /// </summary>
    public static string MOOD_FOOD_COOKED_MEAL_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_FOOD_COOKED_MEAL_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_FOOD_EAT_FUNNY_MUSHROOM_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_FOOD_EAT_FUNNY_MUSHROOM_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_FOOD_HUNGRY_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_FOOD_HUNGRY_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_FOOD_STARVING_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_FOOD_STARVING_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_FOOD_VERY_HUNGRY_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_FOOD_VERY_HUNGRY_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_GOOD_EVILNESS_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_GOOD_EVILNESS_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_GOOD_PRESTIGE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_GOOD_PRESTIGE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Worked case for the numbered keys: with the shared index at 0, MOOD_HURT_INFO_3 returns
    /// element 0 of MOOD_HURT_INFO_3OnLanguage, never element 3. The suffix only selects which
    /// table is read.
    /// </summary>
    public static string MOOD_HURT_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_HURT_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_HURT_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_HURT_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_HURT_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_HURT_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_KILL_HUNTER_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_KILL_HUNTER_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_KILL_VICTIM_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_KILL_VICTIM_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The four MOOD_NEWLY_HIRE_INFO_ keys have no common entry point. Nothing here maps a number
    /// to one of them, so code that chooses among them by number must branch on the property names
    /// itself.
    /// </summary>
    public static string MOOD_NEWLY_HIRE_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_NEWLY_HIRE_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_NEWLY_HIRE_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_NEWLY_HIRE_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_NEWLY_HIRE_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_NEWLY_HIRE_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_NEWLY_HIRE_INFO_4
    {
        get
        {
            return ScriptLocalization.MOOD_NEWLY_HIRE_INFO_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_NOT_ENOUGH_SLEEP_INFO_1 to _3 follow the same pattern as the other numbered groups:
    /// three tables, one shared index.
    /// </summary>
    public static string MOOD_NOT_ENOUGH_SLEEP_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_NOT_ENOUGH_SLEEP_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_NOT_ENOUGH_SLEEP_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_NOT_ENOUGH_SLEEP_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_NOT_ENOUGH_SLEEP_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_NOT_ENOUGH_SLEEP_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM_INFO, MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM_INFO and
    /// MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM_INFO take no count. Deciding which applies to a given
    /// team happens outside these getters.
    /// </summary>
    public static string MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_OK_EVILNESS_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_OK_EVILNESS_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_OK_PRESTIGE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_OK_PRESTIGE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_SANDBOX_BONUS and MOOD_SANDBOX_MALUS mirror the difficulty pair above, but they read
    /// their own tables, so their text is kept separately for every language.
    /// </summary>
    public static string MOOD_SANDBOX_BONUS
    {
        get
        {
            return ScriptLocalization.MOOD_SANDBOX_BONUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SANDBOX_MALUS
    {
        get
        {
            return ScriptLocalization.MOOD_SANDBOX_MALUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The three MOOD_SAW_ keys differ only in the middle word of their names. Each must still
    /// match its table name letter for letter.
    /// </summary>
    public static string MOOD_SAW_HUNTER_DIE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SAW_HUNTER_DIE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SAW_MONSTER_DIE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SAW_MONSTER_DIE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SAW_VICTIM_DIE_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SAW_VICTIM_DIE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The sleep keys read independent tables, and the order of the properties in this class has no
    /// effect on lookup.
    /// </summary>
    public static string MOOD_SLEEP_ON_GOOD_BED_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SLEEP_ON_GOOD_BED_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLEEP_ON_GROUND_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SLEEP_ON_GROUND_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLEEP_ROOM_CROWDED_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SLEEP_ROOM_CROWDED_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLEEP_WAKE_UP_FORCED_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_SLEEP_WAKE_UP_FORCED_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLIGHTLY_HURT_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_SLIGHTLY_HURT_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLIGHTLY_HURT_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_SLIGHTLY_HURT_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_SLIGHTLY_HURT_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_SLIGHTLY_HURT_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_TOO_MUCH_ZAP has no INFO suffix, unlike most of its neighbours. The getter uses the
    /// name exactly as the table has it, so the suffix cannot be added or dropped on one side
    /// alone.
    /// </summary>
    public static string MOOD_TOO_MUCH_ZAP
    {
        get
        {
            return ScriptLocalization.MOOD_TOO_MUCH_ZAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_TRAITS_EASY_GOING, MOOD_TRAITS_RELAXED and MOOD_TRAITS_STRESSED have no INFO suffix,
    /// while MOOD_TRAITS_SMART_ASS_INFO does. Each getter names its table verbatim.
    /// </summary>
    public static string MOOD_TRAITS_EASY_GOING
    {
        get
        {
            return ScriptLocalization.MOOD_TRAITS_EASY_GOINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_TRAITS_RELAXED
    {
        get
        {
            return ScriptLocalization.MOOD_TRAITS_RELAXEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_TRAITS_SMART_ASS_INFO
    {
        get
        {
            return ScriptLocalization.MOOD_TRAITS_SMART_ASS_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_TRAITS_STRESSED
    {
        get
        {
            return ScriptLocalization.MOOD_TRAITS_STRESSEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// MOOD_WORST_EVILNESS_INFO_1 to _3 and MOOD_WORST_PRESTIGE_INFO_1 to _3 are six separate
    /// tables. Each must have an entry at every index the manager can take.
    /// </summary>
    public static string MOOD_WORST_EVILNESS_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_EVILNESS_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_WORST_EVILNESS_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_EVILNESS_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_WORST_EVILNESS_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_EVILNESS_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_WORST_PRESTIGE_INFO_1
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_PRESTIGE_INFO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_WORST_PRESTIGE_INFO_2
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_PRESTIGE_INFO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOOD_WORST_PRESTIGE_INFO_3
    {
        get
        {
            return ScriptLocalization.MOOD_WORST_PRESTIGE_INFO_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The MOUSE_ keys use the same shared index as every other key. Switching that index updates
    /// these labels along with everything else the next time they are read.
    /// </summary>
    public static string MOUSE_BUILD_HERE
    {
        get
        {
            return ScriptLocalization.MOUSE_BUILD_HEREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOUSE_CANCEL
    {
        get
        {
            return ScriptLocalization.MOUSE_CANCELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOUSE_DROP_DOWN_MENU
    {
        get
        {
            return ScriptLocalization.MOUSE_DROP_DOWN_MENUOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOUSE_EXIT_MODE
    {
        get
        {
            return ScriptLocalization.MOUSE_EXIT_MODEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string MOUSE_ROTATE
    {
        get
        {
            return ScriptLocalization.MOUSE_ROTATEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// OBJECT_BUILT_CANCEL and OBJECT_BUILT_DISASSEMBLE are unrelated to MOUSE_CANCEL above. Each
    /// reads its own table, so they can hold different wording.
    /// </summary>
    public static string OBJECT_BUILT_CANCEL
    {
        get
        {
            return ScriptLocalization.OBJECT_BUILT_CANCELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string OBJECT_BUILT_DISASSEMBLE
    {
        get
        {
            return ScriptLocalization.OBJECT_BUILT_DISASSEMBLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// OBJECT_INACCESSIBLE and the OBJECTIVE_ keys below differ only by a few letters in their
    /// prefix. Each still resolves solely through its own table.
    /// </summary>
    public static string OBJECT_INACCESSIBLE
    {
        get
        {
            return ScriptLocalization.OBJECT_INACCESSIBLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Each OBJECTIVE_ key comes with a _MORE_INFO companion in a separate table. Reading one never
    /// reads the other, so showing both takes two reads.
    /// </summary>
    public static string OBJECTIVE_BUILD_MONSTER_BED
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_BUILD_MONSTER_BEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string OBJECTIVE_BUILD_MONSTER_BED_MORE_INFO
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_BUILD_MONSTER_BED_MORE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string OBJECTIVE_BUILD_RED_DOOR_ROOM
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_BUILD_RED_DOOR_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string OBJECTIVE_BUILD_RED_DOOR_ROOM_MORE_INFO
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_BUILD_RED_DOOR_ROOM_MORE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The objective getters hold no state about progress. They return the same text whether or not
    /// anything has been done, for as long as the index stays the same.
    /// </summary>
    public static string OBJECTIVE_PUBLISH_ADVERT
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_PUBLISH_ADVERTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string OBJECTIVE_PUBLISH_ADVERT_MORE_INFO
    {
        get
        {
            return ScriptLocalization.OBJECTIVE_PUBLISH_ADVERT_MORE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// PAUSE is a one-word key but goes through the same lookup, with no special handling for short
    /// names.
    /// </summary>
    public static string PAUSE
    {
        get
        {
            return ScriptLocalization.PAUSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// PHONE_JAMMED is resolved like every other key: its table, indexed by the shared value,
    /// returned without change.
    /// </summary>
    public static string PHONE_JAMMED
    {
        get
        {
            return ScriptLocalization.PHONE_JAMMEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }
}
