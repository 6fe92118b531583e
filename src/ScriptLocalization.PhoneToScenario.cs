/*
 * Exposes localized text as static read-only string properties. Each property returns one element
 * of its own per-key string array, at the position given by
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource from the I2.Loc library. Every getter has
 * the same shape: it reads that shared index at call time, indexes the array whose identifier is
 * the property name followed by OnLanguage, and returns that element unchanged. The index is the
 * only state the properties share, so they all switch language together when it changes, and no
 * result is cached between reads. No setup call on this class is needed, but the index must lie
 * within every array's bounds before any property is read.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
    /// <summary>
    /// The property is read-only, so changing this text means changing the contents of
    /// PHONE_MERCHANT_ALREADY_COMINGOnLanguage, not assigning the property. For example, with the
    /// index at 0 the getter returns element 0 of that array. After the index becomes 3, the same
    /// call returns element 3.
    /// </summary>
    public static string PHONE_MERCHANT_ALREADY_COMING
    {
        get
        {
            // The index is not clamped or checked here. A negative value, or one equal to or above
            // the array's length, makes the array access throw IndexOutOfRangeException; nothing
            // falls back to another language or to the key itself.
            return PHONE_MERCHANT_ALREADY_COMINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Nothing is stored between calls. A caller that copies this string into a label keeps the old
    /// language's text after the index changes, and must read the property again to show the new
    /// one.
    /// </summary>
    public static string PHONE_MERCHANT_EXTRA_FEE
    {
        get
        {
            return PHONE_MERCHANT_EXTRA_FEEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// One index serves every array, so element i of each array must hold the text for the same
    /// language. If one array were ordered differently, this property would show a different
    /// language from its neighbours for the same index.
    /// </summary>
    public static string PHONE_MERCHANT_HOMESERVICE
    {
        get
        {
            return PHONE_MERCHANT_HOMESERVICEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Each property is bound to its array by identifier alone: the array is this name followed by
    /// OnLanguage. Renaming one without the other stops the class compiling, rather than failing at
    /// run time.
    /// </summary>
    public static string PLACE_OBJECT_IN_CRATE
    {
        get
        {
            return PLACE_OBJECT_IN_CRATEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The element is returned as stored. If the array holds null or an empty string at the current
    /// index, that value reaches the caller unchanged, since the getter applies no default.
    /// </summary>
    public static string POISONED
    {
        get
        {
            return POISONEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Each read costs one static field read and one array access. Calling these properties
    /// repeatedly therefore costs about the same as reading the arrays directly.
    /// </summary>
    public static string POWER_AREA_RANGE
    {
        get
        {
            return POWER_AREA_RANGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_CLOSE_COMBAT
    {
        get
        {
            return POWER_CLOSE_COMBATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_COOL_DOWN
    {
        get
        {
            return POWER_COOL_DOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_COUNT_DOWN
    {
        get
        {
            return POWER_COUNT_DOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_DELAY
    {
        get
        {
            return POWER_DELAYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_DISTANCE
    {
        get
        {
            return POWER_DISTANCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_EFFECT_ON_SELF
    {
        get
        {
            return POWER_EFFECT_ON_SELFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// Because the class is static, these properties are reached as, for example,
    /// ScriptLocalization.POWER_FAILED with no instance. The getters themselves have no side
    /// effects.
    /// </summary>
    public static string POWER_FAILED
    {
        get
        {
            return POWER_FAILEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_LEVEL
    {
        get
        {
            return POWER_LEVELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_LOCKED
    {
        get
        {
            return POWER_LOCKEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_PROJECTILE
    {
        get
        {
            return POWER_PROJECTILEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_PSYCHIQUE
    {
        get
        {
            return POWER_PSYCHIQUEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_SELF
    {
        get
        {
            return POWER_SELFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The array identifier repeats this property name exactly as written. Any change to the key's
    /// spelling has to be made to both identifiers together.
    /// </summary>
    public static string POWER_SIMULTANIOUSLY
    {
        get
        {
            return POWER_SIMULTANIOUSLYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE
    {
        get
        {
            return POWER_UPGRADEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_ATTRIBUT_ENDURANCE
    {
        get
        {
            return POWER_UPGRADE_ATTRIBUT_ENDURANCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_COOL_DOWN
    {
        get
        {
            return POWER_UPGRADE_COOL_DOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_CURSE_DURATION
    {
        get
        {
            return POWER_UPGRADE_CURSE_DURATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_CURSE_FACTOR
    {
        get
        {
            return POWER_UPGRADE_CURSE_FACTOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_DAMAGE
    {
        get
        {
            return POWER_UPGRADE_DAMAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_EFECT_DURATION
    {
        get
        {
            return POWER_UPGRADE_EFECT_DURATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_EFFECT
    {
        get
        {
            return POWER_UPGRADE_EFFECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_EFFECT_SUCCESS
    {
        get
        {
            return POWER_UPGRADE_EFFECT_SUCCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_HEAL
    {
        get
        {
            return POWER_UPGRADE_HEALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_INFECT_CHANGE_TRAITS
    {
        get
        {
            return POWER_UPGRADE_INFECT_CHANGE_TRAITSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_RANGE
    {
        get
        {
            return POWER_UPGRADE_RANGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_RANGE_EFFECT
    {
        get
        {
            return POWER_UPGRADE_RANGE_EFFECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_STAMINA
    {
        get
        {
            return POWER_UPGRADE_STAMINAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_TRANSFERT_LIFE
    {
        get
        {
            return POWER_UPGRADE_TRANSFERT_LIFEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string POWER_UPGRADE_WEAPON_COOLDOWN
    {
        get
        {
            return POWER_UPGRADE_WEAPON_COOLDOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// PRESTIGE_AVERAGE and PRESTIGE_LEVEL each index their own array. Two reads in a row each use
    /// whatever index is current at that moment, so if the index changes between them the two
    /// strings can come from different languages.
    /// </summary>
    public static string PRESTIGE_AVERAGE
    {
        get
        {
            return PRESTIGE_AVERAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string PRESTIGE_LEVEL
    {
        get
        {
            return PRESTIGE_LEVELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string PRIORITY_SET_SUB
    {
        get
        {
            return PRIORITY_SET_SUBOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string PRIORITY_SET_SUB_REFILL
    {
        get
        {
            return PRIORITY_SET_SUB_REFILLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_MAX
    {
        get
        {
            return RANK_MAXOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_NEW_RANK
    {
        get
        {
            return RANK_NEW_RANKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_NEW_REWARD
    {
        get
        {
            return RANK_NEW_REWARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_NEXT
    {
        get
        {
            return RANK_NEXTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVE_NEXT_RANK
    {
        get
        {
            return RANK_OBJECTIVE_NEXT_RANKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_BUILD_CLOSED_ROOM
    {
        get
        {
            return RANK_OBJECTIVES_BUILD_CLOSED_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_BUILD_ROOM_TYPE
    {
        get
        {
            return RANK_OBJECTIVES_BUILD_ROOM_TYPEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_DONE
    {
        get
        {
            return RANK_OBJECTIVES_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_FOOD_STOCK
    {
        get
        {
            return RANK_OBJECTIVES_FOOD_STOCKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_KILL_VICTIMS
    {
        get
        {
            return RANK_OBJECTIVES_KILL_VICTIMSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_MONSTER_LOYALTY
    {
        get
        {
            return RANK_OBJECTIVES_MONSTER_LOYALTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_NOT_DONE
    {
        get
        {
            return RANK_OBJECTIVES_NOT_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_OBJECTIVES_SURVIVE_DAYS
    {
        get
        {
            return RANK_OBJECTIVES_SURVIVE_DAYSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_REWARD_GOODS
    {
        get
        {
            return RANK_REWARD_GOODSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_REWARD_MONSTER_SLOT
    {
        get
        {
            return RANK_REWARD_MONSTER_SLOTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_REWARD_NEW_MONSTER
    {
        get
        {
            return RANK_REWARD_NEW_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RANK_REWARD_TITLE
    {
        get
        {
            return RANK_REWARD_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string REFILL_INFO
    {
        get
        {
            return REFILL_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH
    {
        get
        {
            return RESEARCHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// A _DESC and _TITLE pair such as this one shares no storage; each has its own array. If one
    /// of the two arrays is shorter than the other, an index that is valid for the title can still
    /// throw for the description.
    /// </summary>
    public static string RESEARCH_ADVANCED_VICTIM_FURNITURE_DESC
    {
        get
        {
            return RESEARCH_ADVANCED_VICTIM_FURNITURE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ADVANCED_VICTIM_FURNITURE_TITLE
    {
        get
        {
            return RESEARCH_ADVANCED_VICTIM_FURNITURE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_BROOM_DESC
    {
        get
        {
            return RESEARCH_BROOM_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_BROOM_TITLE
    {
        get
        {
            return RESEARCH_BROOM_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_CHEMISTRY_DESC
    {
        get
        {
            return RESEARCH_CHEMISTRY_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_CHEMISTRY_TITLE
    {
        get
        {
            return RESEARCH_CHEMISTRY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_DECORATION_ADVANCE_DESC
    {
        get
        {
            return RESEARCH_DECORATION_ADVANCE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_DECORATION_ADVANCE_TITLE
    {
        get
        {
            return RESEARCH_DECORATION_ADVANCE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_DONE
    {
        get
        {
            return RESEARCH_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ELECTRICITY_ADVANCED_DESC
    {
        get
        {
            return RESEARCH_ELECTRICITY_ADVANCED_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ELECTRICITY_ADVANCED_TITLE
    {
        get
        {
            return RESEARCH_ELECTRICITY_ADVANCED_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ELECTRICITY_IMPROVED_DESC
    {
        get
        {
            return RESEARCH_ELECTRICITY_IMPROVED_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ELECTRICITY_IMPROVED_TITLE
    {
        get
        {
            return RESEARCH_ELECTRICITY_IMPROVED_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_ENOUGH_POINT
    {
        get
        {
            return RESEARCH_ENOUGH_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_EVIL_AXE_DESC
    {
        get
        {
            return RESEARCH_EVIL_AXE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_EVIL_AXE_TITLE
    {
        get
        {
            return RESEARCH_EVIL_AXE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FIRE_HYDRANT_DESC
    {
        get
        {
            return RESEARCH_FIRE_HYDRANT_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FIRE_HYDRANT_TITLE
    {
        get
        {
            return RESEARCH_FIRE_HYDRANT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FOOD_GO_BAD_DESC
    {
        get
        {
            return RESEARCH_FOOD_GO_BAD_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FOOD_GO_BAD_FRIDGE_DESC
    {
        get
        {
            return RESEARCH_FOOD_GO_BAD_FRIDGE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FOOD_GO_BAD_FRIDGE_TITLE
    {
        get
        {
            return RESEARCH_FOOD_GO_BAD_FRIDGE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_FOOD_GO_BAD_TITLE
    {
        get
        {
            return RESEARCH_FOOD_GO_BAD_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_HEALING_DESC
    {
        get
        {
            return RESEARCH_HEALING_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_HEALING_TITLE
    {
        get
        {
            return RESEARCH_HEALING_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_IN_PROGRESS
    {
        get
        {
            return RESEARCH_IN_PROGRESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_INTERNET_DESC
    {
        get
        {
            return RESEARCH_INTERNET_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_INTERNET_TITLE
    {
        get
        {
            return RESEARCH_INTERNET_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_NEED_CRAFT_POINTS
    {
        get
        {
            return RESEARCH_NEED_CRAFT_POINTSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_NEED_RESEARCH_POINT
    {
        get
        {
            return RESEARCH_NEED_RESEARCH_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_PANEL_DESCRIPTION
    {
        get
        {
            return RESEARCH_PANEL_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_PICKAXE_DESC
    {
        get
        {
            return RESEARCH_PICKAXE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_PICKAXE_TITLE
    {
        get
        {
            return RESEARCH_PICKAXE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_RESEARCH_POINT
    {
        get
        {
            return RESEARCH_RESEARCH_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SECTION_TITLE_DECORATION_PRESTIGE
    {
        get
        {
            return RESEARCH_SECTION_TITLE_DECORATION_PRESTIGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SECTION_TITLE_FIGHT
    {
        get
        {
            return RESEARCH_SECTION_TITLE_FIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SECTION_TITLE_RESOURCE
    {
        get
        {
            return RESEARCH_SECTION_TITLE_RESOURCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SECTION_TITLE_VITIM_RULES
    {
        get
        {
            return RESEARCH_SECTION_TITLE_VITIM_RULESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SKELETON_TURRET_DESC
    {
        get
        {
            return RESEARCH_SKELETON_TURRET_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_SKELETON_TURRET_TITLE
    {
        get
        {
            return RESEARCH_SKELETON_TURRET_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_STOVE_DESC
    {
        get
        {
            return RESEARCH_STOVE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_STOVE_TITLE
    {
        get
        {
            return RESEARCH_STOVE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_UNLOCK_ITEM
    {
        get
        {
            return RESEARCH_UNLOCK_ITEMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_VIRGIN_DETECTOR_DESC
    {
        get
        {
            return RESEARCH_VIRGIN_DETECTOR_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_VIRGIN_DETECTOR_TITLE
    {
        get
        {
            return RESEARCH_VIRGIN_DETECTOR_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_WALL_FLOOR_DESC
    {
        get
        {
            return RESEARCH_WALL_FLOOR_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RESEARCH_WALL_FLOOR_TITLE
    {
        get
        {
            return RESEARCH_WALL_FLOOR_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// ROOM_CLOSED and ROOM_OPENED are independent lookups. Code that toggles between them has to
    /// pick the property itself, since neither getter takes a state argument.
    /// </summary>
    public static string ROOM_CLOSED
    {
        get
        {
            return ROOM_CLOSEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_OPENED
    {
        get
        {
            return ROOM_OPENEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_TYPE_COMMUNICATION
    {
        get
        {
            return ROOM_TYPE_COMMUNICATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// None of these getters take a parameter, and they offer no lookup by key string. Code that
    /// picks among the ROOM_TYPE_ entries from a runtime value has to branch to the matching
    /// property itself.
    /// </summary>
    public static string ROOM_TYPE_CORRIDOR
    {
        get
        {
            return ROOM_TYPE_CORRIDOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_TYPE_FACTORY
    {
        get
        {
            return ROOM_TYPE_FACTORYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_TYPE_INCANTATION
    {
        get
        {
            return ROOM_TYPE_INCANTATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_TYPE_LABORATORY
    {
        get
        {
            return ROOM_TYPE_LABORATORYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string ROOM_TYPE_TRAINING
    {
        get
        {
            return ROOM_TYPE_TRAININGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_DOG
    {
        get
        {
            return RULES_DOGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_KILL_ALONE
    {
        get
        {
            return RULES_KILL_ALONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_KILL_THEM_ALL
    {
        get
        {
            return RULES_KILL_THEM_ALLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_NIGHT
    {
        get
        {
            return RULES_NIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_PAGE_DOG
    {
        get
        {
            return RULES_PAGE_DOGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_PAGE_KILL_ALONE
    {
        get
        {
            return RULES_PAGE_KILL_ALONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_PAGE_KILL_THEM_ALL
    {
        get
        {
            return RULES_PAGE_KILL_THEM_ALLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_PAGE_NIGHT
    {
        get
        {
            return RULES_PAGE_NIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_PAGE_VIRGINS
    {
        get
        {
            return RULES_PAGE_VIRGINSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_TITLE
    {
        get
        {
            return RULES_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string RULES_VIRGINS
    {
        get
        {
            return RULES_VIRGINSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_BADEVENT
    {
        get
        {
            return SANDBOX_BADEVENTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// The returned text is used as-is, with no numbers or arguments substituted into it. Any
    /// formatting with values is left to the caller.
    /// </summary>
    public static string SANDBOX_BADEVENT_DAYS
    {
        get
        {
            return SANDBOX_BADEVENT_DAYSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_FOGOFWAR
    {
        get
        {
            return SANDBOX_FOGOFWAROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_GOLD
    {
        get
        {
            return SANDBOX_GOLDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_HUNTERATTACK
    {
        get
        {
            return SANDBOX_HUNTERATTACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_HUNTERATTACK_DAYS
    {
        get
        {
            return SANDBOX_HUNTERATTACK_DAYSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_LOYALTYBONUS
    {
        get
        {
            return SANDBOX_LOYALTYBONUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_MAPSIZE
    {
        get
        {
            return SANDBOX_MAPSIZEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_METAL
    {
        get
        {
            return SANDBOX_METALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_SPIDERNEST
    {
        get
        {
            return SANDBOX_SPIDERNESTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_TITLE
    {
        get
        {
            return SANDBOX_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SANDBOX_TREE
    {
        get
        {
            return SANDBOX_TREEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    public static string SAVE_MAP
    {
        get
        {
            return SAVE_MAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }

    /// <summary>
    /// This is the last key in this declaration. A new entry follows the same pattern: a
    /// getter-only property plus a string array named with the OnLanguage suffix, holding one
    /// element for each language index in use.
    /// </summary>
    public static string SCENARIO
    {
        get
        {
            return SCENARIOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
        }
    }
}
