/*
 * Returns interface text for monster panels, victim mood messages, navigation buttons, resource
 * warnings and object descriptions, each picked by the current language index. Every getter reads
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource at the moment of the call and uses it to
 * index a per-key table whose name is the property name with OnLanguage appended. Each such table
 * is a static member of this same static partial class. Nothing is cached, so after the index
 * changes the next read already yields the other entry. No setup call is needed here, but each
 * table must have an entry at every value the index can take, and whatever sits in that slot, null
 * included, is returned unchanged.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
  /// <summary>
  /// The getter keeps no copy of its own: it reads the index, uses it as the position in
  /// GUI_MONSTER_CHOOSER_MISSION_DESCRIPTIONOnLanguage, and hands back that entry. With the index
  /// at 0 the result is the table's first entry; with it at 3, the fourth.
  /// </summary>
  public static string GUI_MONSTER_CHOOSER_MISSION_DESCRIPTION{
    get{ 
      // The index comes from LocalizationManager on every access rather than being held in this
      // class, so a UI element that reads the property again after the index changes gets the new
      // entry without any notification from here.
      return GUI_MONSTER_CHOOSER_MISSION_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Reads the same index as the description above. A title and description fetched one after the
  /// other therefore come from the same slot, as long as the index does not change between the two
  /// reads.
  /// </summary>
  public static string GUI_MONSTER_CHOOSER_MISSION_TITLE{
    get{ 
      return GUI_MONSTER_CHOOSER_MISSION_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The getter adds no fallback or null check. If GUI_MONSTER_EAT_COOKED_FOODOnLanguage holds null
  /// at the current index, callers receive null, so code that concatenates or measures the text
  /// must allow for that.
  /// </summary>
  public static string GUI_MONSTER_EAT_COOKED_FOOD{
    get{ 
      return GUI_MONSTER_EAT_COOKED_FOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Separate from the cooked-food key above: each getter indexes only its own table, so entries
  /// for one key can be edited without affecting the other.
  /// </summary>
  public static string GUI_MONSTER_EAT_MUSHROOM{
    get{ 
      return GUI_MONSTER_EAT_MUSHROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Seven getters share the GUI_MONSTER_PANEL_ prefix, but none of them reads another. If one
  /// key's table lacks an entry at the current index, only reads of that key are affected.
  /// </summary>
  public static string GUI_MONSTER_PANEL_ANGER{
    get{ 
      return GUI_MONSTER_PANEL_ANGEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The result is the table's entry taken as it stands. Any formatting or placeholder substitution
  /// has to happen in the caller after this value is returned.
  /// </summary>
  public static string GUI_MONSTER_PANEL_HAS_BOSS{
    get{ 
      return GUI_MONSTER_PANEL_HAS_BOSSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MONSTER_PANEL_IN_EVIL_TEAM{
    get{ 
      return GUI_MONSTER_PANEL_IN_EVIL_TEAMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MONSTER_PANEL_MORE_FOOD{
    get{ 
      return GUI_MONSTER_PANEL_MORE_FOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// GUI_MONSTER_PANEL_NEED_BIGGER_ROOM and GUI_MONSTER_PANEL_NEED_ROOM index different tables. The
  /// OnLanguage suffix is appended to the full key, so a longer key never falls back to a shorter
  /// one that shares its start.
  /// </summary>
  public static string GUI_MONSTER_PANEL_NEED_BIGGER_ROOM{
    get{ 
      return GUI_MONSTER_PANEL_NEED_BIGGER_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MONSTER_PANEL_NEED_ROOM{
    get{ 
      return GUI_MONSTER_PANEL_NEED_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MONSTER_PANEL_SLEEP{
    get{ 
      return GUI_MONSTER_PANEL_SLEEPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Although its name resembles the panel sleep key above, this getter reads
  /// GUI_MONSTER_SLEEP_IN_GOOD_BEDOnLanguage and nothing else.
  /// </summary>
  public static string GUI_MONSTER_SLEEP_IN_GOOD_BED{
    get{ 
      return GUI_MONSTER_SLEEP_IN_GOOD_BEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The ten GUI_MOOD_VICTIM_ getters from here on follow the same single-step lookup. Each one
  /// returns the entry at the current index of its own table.
  /// </summary>
  public static string GUI_MOOD_VICTIM_BE_ATTACKED{
    get{ 
      return GUI_MOOD_VICTIM_BE_ATTACKEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The two IN_ROOM keys index separate tables. Reading both at index 1 returns element 1 of
  /// GUI_MOOD_VICTIM_IN_ROOM_NOT_CLOSEDOnLanguage and element 1 of
  /// GUI_MOOD_VICTIM_IN_ROOM_TOO_SMALLOnLanguage, with no shared storage.
  /// </summary>
  public static string GUI_MOOD_VICTIM_IN_ROOM_NOT_CLOSED{
    get{ 
      return GUI_MOOD_VICTIM_IN_ROOM_NOT_CLOSEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_IN_ROOM_TOO_SMALL{
    get{ 
      return GUI_MOOD_VICTIM_IN_ROOM_TOO_SMALLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_IN_TRAP{
    get{ 
      return GUI_MOOD_VICTIM_IN_TRAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_NO_LIGHT{
    get{ 
      return GUI_MOOD_VICTIM_NO_LIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Like every getter here, it has no side effects beyond reading the index and the table. Calling
  /// it repeatedly, for example once per frame, leaves no state behind.
  /// </summary>
  public static string GUI_MOOD_VICTIM_SEE_BLOOD{
    get{ 
      return GUI_MOOD_VICTIM_SEE_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_SEE_BODY_PART{
    get{ 
      return GUI_MOOD_VICTIM_SEE_BODY_PARTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_SEE_TRAP{
    get{ 
      return GUI_MOOD_VICTIM_SEE_TRAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// SEEN_MONSTER and SEE_TRAP are separate keys with separate tables, even though both start with
  /// GUI_MOOD_VICTIM_SEE.
  /// </summary>
  public static string GUI_MOOD_VICTIM_SEEN_MONSTER{
    get{ 
      return GUI_MOOD_VICTIM_SEEN_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_MOOD_VICTIM_WALKING_OUTSIDE{
    get{ 
      return GUI_MOOD_VICTIM_WALKING_OUTSIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// GUI_NEXT reads GUI_NEXTOnLanguage, which is distinct from the tables of GUI_NEXT_HUNTER and
  /// GUI_NEXT_VITIMES. The name is used exactly as written to form each table's name.
  /// </summary>
  public static string GUI_NEXT{
    get{ 
      return GUI_NEXTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_NEXT_HUNTER{
    get{ 
      return GUI_NEXT_HUNTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The key name is used exactly as written, and its table is GUI_NEXT_VITIMESOnLanguage. Renaming
  /// the property without renaming the table breaks compilation, because the two names must match.
  /// </summary>
  public static string GUI_NEXT_VITIMES{
    get{ 
      return GUI_NEXT_VITIMESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Worked example: if the index member holds 2, this getter returns GUI_NOOnLanguage[2]. That
  /// value is independent of what GUI_NO_ELECTRICITY returns at the same index.
  /// </summary>
  public static string GUI_NO{
    get{ 
      return GUI_NOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_NO_ELECTRICITY{
    get{ 
      return GUI_NO_ELECTRICITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// Every getter indexes with the same LocalizationManager member. A value outside a table's range
  /// affects every key whose table is that short, not only this one.
  /// </summary>
  public static string GUI_NOT_ENOUGH_RESOURCES{
    get{ 
      return GUI_NOT_ENOUGH_RESOURCESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The GUI_OBJECT_DESC_ keys start here and run to the end of the class. Each placeable object
  /// has its own getter and table, and no description is built from shared parts.
  /// </summary>
  public static string GUI_OBJECT_DESC_ADVANCED_BED{
    get{ 
      return GUI_OBJECT_DESC_ADVANCED_BEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ADVERTISING_PANEL{
    get{ 
      return GUI_OBJECT_DESC_ADVERTISING_PANELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_AQUARIUM_PIRANHA{
    get{ 
      return GUI_OBJECT_DESC_AQUARIUM_PIRANHAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ARCADE_CABINET{
    get{ 
      return GUI_OBJECT_DESC_ARCADE_CABINETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ARM_CHAIR{
    get{ 
      return GUI_OBJECT_DESC_ARM_CHAIROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The mummy keys (baboon, bat, cat) are independent lookups. Adding a new mummy description
  /// means a new property and a matching OnLanguage table, following this one-property-per-key
  /// rule.
  /// </summary>
  public static string GUI_OBJECT_DESC_BABOON_MUMMY{
    get{ 
      return GUI_OBJECT_DESC_BABOON_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BABY_SHARK_IN_JAR{
    get{ 
      return GUI_OBJECT_DESC_BABY_SHARK_IN_JAROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BALL_CHAIN{
    get{ 
      return GUI_OBJECT_DESC_BALL_CHAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BASEBALL_BAT{
    get{ 
      return GUI_OBJECT_DESC_BASEBALL_BATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BASEBALL_HELMET{
    get{ 
      return GUI_OBJECT_DESC_BASEBALL_HELMETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BASIC_CHAIR{
    get{ 
      return GUI_OBJECT_DESC_BASIC_CHAIROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BASIC_TABLE{
    get{ 
      return GUI_OBJECT_DESC_BASIC_TABLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BAT_MUMMY{
    get{ 
      return GUI_OBJECT_DESC_BAT_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BATON{
    get{ 
      return GUI_OBJECT_DESC_BATONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The bed keys from here through BED_ZOMBIE_MUMMY each read their own table. Text for one bed
  /// type does not fill in for another when its table entry is missing.
  /// </summary>
  public static string GUI_OBJECT_DESC_BED_GAZ_MASTER{
    get{ 
      return GUI_OBJECT_DESC_BED_GAZ_MASTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BED_GENERIC{
    get{ 
      return GUI_OBJECT_DESC_BED_GENERICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BED_VAMPIRE{
    get{ 
      return GUI_OBJECT_DESC_BED_VAMPIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BED_VICTIM{
    get{ 
      return GUI_OBJECT_DESC_BED_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BED_WEREWOLF_PRETTY{
    get{ 
      return GUI_OBJECT_DESC_BED_WEREWOLF_PRETTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BED_ZOMBIE{
    get{ 
      return GUI_OBJECT_DESC_BED_ZOMBIEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// GUI_OBJECT_DESC_BED_ZOMBIE_MUMMY and GUI_OBJECT_DESC_BED_ZOMBIE index different tables. The
  /// longer name is not derived from the shorter one.
  /// </summary>
  public static string GUI_OBJECT_DESC_BED_ZOMBIE_MUMMY{
    get{ 
      return GUI_OBJECT_DESC_BED_ZOMBIE_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BENCH_BASIC{
    get{ 
      return GUI_OBJECT_DESC_BENCH_BASICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BENCH_FURNITURE{
    get{ 
      return GUI_OBJECT_DESC_BENCH_FURNITUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BLOOD_FOOD_SMOKED{
    get{ 
      return GUI_OBJECT_DESC_BLOOD_FOOD_SMOKEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BLOOD_SHOWER{
    get{ 
      return GUI_OBJECT_DESC_BLOOD_SHOWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BODY_PART_SPIDER{
    get{ 
      return GUI_OBJECT_DESC_BODY_PART_SPIDEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BOOK_CASE{
    get{ 
      return GUI_OBJECT_DESC_BOOK_CASEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BRAIN_FOOD_SMOKED{
    get{ 
      return GUI_OBJECT_DESC_BRAIN_FOOD_SMOKEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BURLAP_MASK{
    get{ 
      return GUI_OBJECT_DESC_BURLAP_MASKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_BUTCHER_TABLE{
    get{ 
      return GUI_OBJECT_DESC_BUTCHER_TABLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CAGE_BAT{
    get{ 
      return GUI_OBJECT_DESC_CAGE_BATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CANDLE{
    get{ 
      return GUI_OBJECT_DESC_CANDLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CANDLE_SKULLHEAD{
    get{ 
      return GUI_OBJECT_DESC_CANDLE_SKULLHEADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CAT_MUMMY{
    get{ 
      return GUI_OBJECT_DESC_CAT_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// GUI_OBJECT_DESC_CEMETARY and GUI_OBJECT_DESC_CEMETARY_DOOR keep separate tables. The name is
  /// used exactly as written when forming the table name GUI_OBJECT_DESC_CEMETARYOnLanguage.
  /// </summary>
  public static string GUI_OBJECT_DESC_CEMETARY{
    get{ 
      return GUI_OBJECT_DESC_CEMETARYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CEMETARY_DOOR{
    get{ 
      return GUI_OBJECT_DESC_CEMETARY_DOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CHAINSAW{
    get{ 
      return GUI_OBJECT_DESC_CHAINSAWOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CHEMISTRY{
    get{ 
      return GUI_OBJECT_DESC_CHEMISTRYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CLOCK{
    get{ 
      return GUI_OBJECT_DESC_CLOCKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_COG{
    get{ 
      return GUI_OBJECT_DESC_COGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CRATE{
    get{ 
      return GUI_OBJECT_DESC_CRATEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The name is used exactly as written, and the getter indexes
  /// GUI_OBJECT_DESC_CREEPY_BABBY_PLUSHOnLanguage at the current language position.
  /// </summary>
  public static string GUI_OBJECT_DESC_CREEPY_BABBY_PLUSH{
    get{ 
      return GUI_OBJECT_DESC_CREEPY_BABBY_PLUSHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_CURSED_AMULET{
    get{ 
      return GUI_OBJECT_DESC_CURSED_AMULETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DEAD_FROG{
    get{ 
      return GUI_OBJECT_DESC_DEAD_FROGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DENTIST_FURNITURE{
    get{ 
      return GUI_OBJECT_DESC_DENTIST_FURNITUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DETECTOR_ADVANCED{
    get{ 
      return GUI_OBJECT_DESC_DETECTOR_ADVANCEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DETECTOR_SIMPLE{
    get{ 
      return GUI_OBJECT_DESC_DETECTOR_SIMPLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DISK{
    get{ 
      return GUI_OBJECT_DESC_DISKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The six door keys from here on each return their own entry. A UI listing several doors reads
  /// several independent tables, all at the same index.
  /// </summary>
  public static string GUI_OBJECT_DESC_DOOR_BASIC{
    get{ 
      return GUI_OBJECT_DESC_DOOR_BASICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DOOR_ELECTRIC{
    get{ 
      return GUI_OBJECT_DESC_DOOR_ELECTRICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DOOR_EXIT{
    get{ 
      return GUI_OBJECT_DESC_DOOR_EXITOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DOOR_HIDE{
    get{ 
      return GUI_OBJECT_DESC_DOOR_HIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DOOR_PRIORITY{
    get{ 
      return GUI_OBJECT_DESC_DOOR_PRIORITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DOOR_VICTIM{
    get{ 
      return GUI_OBJECT_DESC_DOOR_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_DYNAMITE{
    get{ 
      return GUI_OBJECT_DESC_DYNAMITEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_EAR_NECKLACE{
    get{ 
      return GUI_OBJECT_DESC_EAR_NECKLACEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The GUI_OBJECT_DESC_ELECTRICITY_ keys run from here to the wood generator. They are grouped
  /// only by name, and each still performs its own single index lookup.
  /// </summary>
  public static string GUI_OBJECT_DESC_ELECTRICITY_ALARM{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_ALARMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_BATTERY_BIG{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_BATTERY_BIGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_BATTERY_SMALL{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_BATTERY_SMALLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_EVIL_FINGER{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_EVIL_FINGEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_LIGHTNING_ROD{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_LIGHTNING_RODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// This is the longest key in the block. Its table name is that full key plus OnLanguage, so both
  /// names have to be edited together.
  /// </summary>
  public static string GUI_OBJECT_DESC_ELECTRICITY_SWITCH_DETECT_CHARACTER{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_SWITCH_DETECT_CHARACTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_SWITCH_MANUAL{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_SWITCH_MANUALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_TREADMILL_GENERATOR{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_TREADMILL_GENERATOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_WIRE{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_WIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_ELECTRICITY_WOOD_GENERATOR{
    get{ 
      return GUI_OBJECT_DESC_ELECTRICITY_WOOD_GENERATOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_EVIL_BOOK{
    get{ 
      return GUI_OBJECT_DESC_EVIL_BOOKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_EVILIUM{
    get{ 
      return GUI_OBJECT_DESC_EVILIUMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_EYES_CROWN{
    get{ 
      return GUI_OBJECT_DESC_EYES_CROWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FENCING_HELMET{
    get{ 
      return GUI_OBJECT_DESC_FENCING_HELMETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FIRE_HYDRANT{
    get{ 
      return GUI_OBJECT_DESC_FIRE_HYDRANTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The carpet keys that follow are each a separate lookup per colour or pattern.
  /// GUI_OBJECT_DESC_FLOOR_CARPET is not combined with a colour word to build the variants.
  /// </summary>
  public static string GUI_OBJECT_DESC_FLOOR_CARPET{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The trailing 2 is part of the key. This getter reads GUI_OBJECT_DESC_FLOOR_CARPET_2OnLanguage,
  /// not the plain carpet table with an offset.
  /// </summary>
  public static string GUI_OBJECT_DESC_FLOOR_CARPET_2{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CARPET_BROWN{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_BROWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CARPET_GREEN{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_GREENOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The PATTERN_BLACK and PATTERN_PINK variants are independent tables. At index 0 each returns
  /// its own first entry.
  /// </summary>
  public static string GUI_OBJECT_DESC_FLOOR_CARPET_PATTERN_BLACK{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_PATTERN_BLACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CARPET_PATTERN_PINK{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_PATTERN_PINKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CARPET_PURPLE{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_PURPLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CARPET_YELLOW{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CARPET_YELLOWOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_CHECKED_BOARD{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_CHECKED_BOARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_HEXAGON{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_HEXAGONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_STICKS{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_STICKSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_STONE{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_STONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The three wood floor keys (plain, dark, light) index three tables. Changing the language index
  /// changes all three results on their next reads.
  /// </summary>
  public static string GUI_OBJECT_DESC_FLOOR_WOOD{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_WOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_WOOD_DARK{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_WOOD_DARKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOOR_WOOD_LIGHT{
    get{ 
      return GUI_OBJECT_DESC_FLOOR_WOOD_LIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOWER{
    get{ 
      return GUI_OBJECT_DESC_FLOWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// The flower variants follow the same rule as the carpets. GUI_OBJECT_DESC_FLOWER_SPIKE reads
  /// only its own table and does not reuse the plain flower text.
  /// </summary>
  public static string GUI_OBJECT_DESC_FLOWER_SPIKE{
    get{ 
      return GUI_OBJECT_DESC_FLOWER_SPIKEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  public static string GUI_OBJECT_DESC_FLOWER_TONG{
    get{ 
      return GUI_OBJECT_DESC_FLOWER_TONGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// GUI_OBJECT_DESC_FOOD_BLOOD is a different key from GUI_OBJECT_DESC_BLOOD_FOOD_SMOKED. Both
  /// words appear in each name, but each getter reads only its own table.
  /// </summary>
  public static string GUI_OBJECT_DESC_FOOD_BLOOD{
    get{ 
      return GUI_OBJECT_DESC_FOOD_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }

  /// <summary>
  /// This is the last getter in the class and uses the same lookup as all the others. Any key added
  /// after it needs the same pair: a property and its OnLanguage table, with entries for every
  /// index value.
  /// </summary>
  public static string GUI_OBJECT_DESC_FOOD_BONE{
    get{ 
      return GUI_OBJECT_DESC_FOOD_BONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
    }
  }
}
