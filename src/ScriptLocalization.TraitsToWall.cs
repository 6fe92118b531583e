public static partial class ScriptLocalization
{
  /// <summary>
  /// Each read of this getter does the lookup again: it takes the current value of
  /// I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource and uses it as an index into the
  /// static array TRAITS_IMMUNE_SLOW_DOWN_GROUNDOnLanguage. Nothing is cached, so a change of that
  /// index shows on the very next read. For example, with the index at 2, the getter returns
  /// element [2], which is the third entry of the array.
  /// </summary>
  public static string TRAITS_IMMUNE_SLOW_DOWN_GROUND => ScriptLocalization.TRAITS_IMMUNE_SLOW_DOWN_GROUNDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The _DESC text is kept in its own array, separate from the short text above, and is looked up
  /// on its own. Both getters use the same index, so reading them one after the other with no index
  /// change in between gives a name and a description in the same language slot.
  /// </summary>
  public static string TRAITS_IMMUNE_SLOW_DOWN_GROUND_DESC => ScriptLocalization.TRAITS_IMMUNE_SLOW_DOWN_GROUND_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The getter has no range check. If the index is negative or not less than
  /// TRAITS_LIFE_FOODOnLanguage.Length, the read throws IndexOutOfRangeException. If the slot
  /// exists but holds null, null is returned as it is, with no fallback to another language.
  /// </summary>
  public static string TRAITS_LIFE_FOOD => ScriptLocalization.TRAITS_LIFE_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The getter dereferences TRAITS_LIGHT_DECAYINGOnLanguage directly. If that static array is
  /// still null when the property is read, the read throws NullReferenceException, so the array
  /// must be assigned before any code asks for this text.
  /// </summary>
  public static string TRAITS_LIGHT_DECAYING => ScriptLocalization.TRAITS_LIGHT_DECAYINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// Every member here has only a getter, so text can't be set through the property. Changing what
  /// a reader sees means changing the element of the matching OnLanguage array, or changing the
  /// index value that selects the element.
  /// </summary>
  public static string TRAITS_LIGHT_FEET => ScriptLocalization.TRAITS_LIGHT_FEETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_MAX_LIFE_FULL => ScriptLocalization.TRAITS_MAX_LIFE_FULLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// A caller that stores the returned string in a field or local keeps the text of the language
  /// that was current at that moment. It won't follow a later change of the index. Only a fresh
  /// read of the property picks up the new language.
  /// </summary>
  public static string TRAITS_MULTITASK => ScriptLocalization.TRAITS_MULTITASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_NOT_SCARY => ScriptLocalization.TRAITS_NOT_SCARYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// Each property name plus the suffix OnLanguage gives the name of the array it reads, as with
  /// TRAITS_POISON_BLEED and TRAITS_POISON_BLEEDOnLanguage. A rename must change both names
  /// together, or the class no longer compiles.
  /// </summary>
  public static string TRAITS_POISON_BLEED => ScriptLocalization.TRAITS_POISON_BLEEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The two POISON entries share a prefix but read two different arrays. Filling or emptying a
  /// slot in one has no effect on the other.
  /// </summary>
  public static string TRAITS_POISON_RESIST => ScriptLocalization.TRAITS_POISON_RESISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_RELAXED => ScriptLocalization.TRAITS_RELAXEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_SKELETON => ScriptLocalization.TRAITS_SKELETONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_SMALL_STOMACH => ScriptLocalization.TRAITS_SMALL_STOMACHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_SMART_ASS => ScriptLocalization.TRAITS_SMART_ASSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_STAMINA => ScriptLocalization.TRAITS_STAMINAOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The key spelling is shared by the property and its array, TRAITS_STARVING_DIEINGOnLanguage.
  /// Code elsewhere refers to the property by this exact name, so changing the spelling here means
  /// changing every reference to it as well.
  /// </summary>
  public static string TRAITS_STARVING_DIEING => ScriptLocalization.TRAITS_STARVING_DIEINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_STRESSED => ScriptLocalization.TRAITS_STRESSEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// Like every member in this class, the getter returns the stored element exactly as it is. It
  /// does no formatting, trimming or placeholder substitution, so any such work falls to whoever
  /// reads TRAITS_SUN_BRUN.
  /// </summary>
  public static string TRAITS_SUN_BRUN => ScriptLocalization.TRAITS_SUN_BRUNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_WALKING_EAT => ScriptLocalization.TRAITS_WALKING_EATOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TRAITS_WEAPON_COOLDOWN => ScriptLocalization.TRAITS_WEAPON_COOLDOWNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// Members are listed in ordinal order of their keys, from the TRAITS_ group through TRAP_,
  /// TURRET_, TWITCH_, UI_, USER_, UTIL_ and VICTIM_ to WALL. Putting a new key at its sorted place
  /// keeps that order.
  /// </summary>
  public static string TRAP_TURNING_WALL_BLOCKED => ScriptLocalization.TRAP_TURNING_WALL_BLOCKEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TURRET_TARGET => ScriptLocalization.TURRET_TARGETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_CHANNEL_NAME => ScriptLocalization.TWITCH_CHANNEL_NAMEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_CONNECT => ScriptLocalization.TWITCH_CONNECTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// TWITCH_CONNECTING, TWITCH_CONNECTION_FAIL and TWITCH_CONNECTION_SUCCESS are three separate
  /// lookups. Nothing in these getters looks at connection state. The caller decides which of the
  /// three to read.
  /// </summary>
  public static string TWITCH_CONNECTING => ScriptLocalization.TWITCH_CONNECTINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_CONNECTION_FAIL => ScriptLocalization.TWITCH_CONNECTION_FAILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_CONNECTION_SUCCESS => ScriptLocalization.TWITCH_CONNECTION_SUCCESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_ENABLE_VOTING => ScriptLocalization.TWITCH_ENABLE_VOTINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_END_VOTE => ScriptLocalization.TWITCH_END_VOTEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// Any number shown alongside this text is not inserted by the getter. It returns the array
  /// element unchanged for the current index, the same as every other TWITCH_ entry.
  /// </summary>
  public static string TWITCH_MINUTES_BETWEEN => ScriptLocalization.TWITCH_MINUTES_BETWEENOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_TO_VOTE => ScriptLocalization.TWITCH_TO_VOTEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_TWITCH_SETTINGS => ScriptLocalization.TWITCH_TWITCH_SETTINGSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_VIEWERS_CAN => ScriptLocalization.TWITCH_VIEWERS_CANOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string TWITCH_VOTES => ScriptLocalization.TWITCH_VOTESOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UI_VIDEO_ANY_KEY => ScriptLocalization.UI_VIDEO_ANY_KEYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// USER_ALERT_NEW_FIGHT_LEVEL and its _DESC partner below are independent arrays indexed by the
  /// same value. A slot filled in one and left null in the other gives a title with a null
  /// description, or the reverse.
  /// </summary>
  public static string USER_ALERT_NEW_FIGHT_LEVEL => ScriptLocalization.USER_ALERT_NEW_FIGHT_LEVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_ALERT_NEW_FIGHT_LEVEL_DESC => ScriptLocalization.USER_ALERT_NEW_FIGHT_LEVEL_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_ASSIGN_TASK => ScriptLocalization.USER_MESSAGE_ASSIGN_TASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The USER_MESSAGE_ entries mostly come in pairs: a key and the same key with _MORE_INFO (or
  /// _INFO) added, such as USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD and
  /// USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD_MORE_INFO. Each half reads its own array, so the pairing
  /// exists only in the names.
  /// </summary>
  public static string USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD => ScriptLocalization.USER_MESSAGE_ASSIGN_TASK_CHOP_WOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD_MORE_INFO => ScriptLocalization.USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// USER_MESSAGE_ASSIGN_TASK_MORE_INFO sorts after USER_MESSAGE_ASSIGN_TASK_CHOP_WOOD_MORE_INFO
  /// because the underscore before CHOP comes before the M of MORE in ordinal order. For that
  /// reason, the two halves of the ASSIGN_TASK pair are not next to each other.
  /// </summary>
  public static string USER_MESSAGE_ASSIGN_TASK_MORE_INFO => ScriptLocalization.USER_MESSAGE_ASSIGN_TASK_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_BENCH => ScriptLocalization.USER_MESSAGE_BASIC_BENCHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_BENCH_MORE_INFO => ScriptLocalization.USER_MESSAGE_BASIC_BENCH_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_CONTROLE_MORE_INFO => ScriptLocalization.USER_MESSAGE_BASIC_CONTROLE_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_CONTROLS => ScriptLocalization.USER_MESSAGE_BASIC_CONTROLSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_HELP => ScriptLocalization.USER_MESSAGE_BASIC_HELPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BASIC_HELP_INFO => ScriptLocalization.USER_MESSAGE_BASIC_HELP_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BUILD_PRESS => ScriptLocalization.USER_MESSAGE_BUILD_PRESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BUILD_PRESS_MORE_INFO => ScriptLocalization.USER_MESSAGE_BUILD_PRESS_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BUILD_ROOM => ScriptLocalization.USER_MESSAGE_BUILD_ROOMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_BUILD_ROOM_MORE_INFO => ScriptLocalization.USER_MESSAGE_BUILD_ROOM_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_CRAFT_LETTER => ScriptLocalization.USER_MESSAGE_CRAFT_LETTEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_CRAFT_LETTER_MORE_INFO => ScriptLocalization.USER_MESSAGE_CRAFT_LETTER_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_EVIL_TREE => ScriptLocalization.USER_MESSAGE_EVIL_TREEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_EVIL_TREE_INFO => ScriptLocalization.USER_MESSAGE_EVIL_TREE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_EXTRA_FOOD => ScriptLocalization.USER_MESSAGE_EXTRA_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_EXTRA_FOOD_INFO => ScriptLocalization.USER_MESSAGE_EXTRA_FOOD_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_FOOD_PERICHING => ScriptLocalization.USER_MESSAGE_FOOD_PERICHINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_FOOD_PERICHING_MORE_INFO => ScriptLocalization.USER_MESSAGE_FOOD_PERICHING_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_GATHER_RESOUCRE => ScriptLocalization.USER_MESSAGE_GATHER_RESOUCREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_GATHER_RESOUCRE_MORE_INFO => ScriptLocalization.USER_MESSAGE_GATHER_RESOUCRE_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_HERO => ScriptLocalization.USER_MESSAGE_HEROOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_HERO_INFO => ScriptLocalization.USER_MESSAGE_HERO_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_LOOK_MESSAGE => ScriptLocalization.USER_MESSAGE_LOOK_MESSAGEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_LOOK_MESSAGE_MORE_INFO => ScriptLocalization.USER_MESSAGE_LOOK_MESSAGE_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MERCHAND => ScriptLocalization.USER_MESSAGE_MERCHANDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MERCHAND_MORE_INFO => ScriptLocalization.USER_MESSAGE_MERCHAND_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MONSTER_NEAR_DEATH => ScriptLocalization.USER_MESSAGE_MONSTER_NEAR_DEATHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MONSTER_NEAR_DEATH_MORE_INFO => ScriptLocalization.USER_MESSAGE_MONSTER_NEAR_DEATH_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MONTER_ANGRY_SOON => ScriptLocalization.USER_MESSAGE_MONTER_ANGRY_SOONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_MONTER_ANGRY_SOON_MORE_INFO => ScriptLocalization.USER_MESSAGE_MONTER_ANGRY_SOON_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// USER_MESSAGE_MORE_INFO reads USER_MESSAGE_MORE_INFOOnLanguage like any other key. In this
  /// class listing it has no partner without the suffix, so it stands alone rather than as the
  /// second half of a pair.
  /// </summary>
  public static string USER_MESSAGE_MORE_INFO => ScriptLocalization.USER_MESSAGE_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_BUTCHER_TABLE => ScriptLocalization.USER_MESSAGE_NEED_BUTCHER_TABLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_BUTCHER_TABLE_MORE_INFO => ScriptLocalization.USER_MESSAGE_NEED_BUTCHER_TABLE_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_FOOD => ScriptLocalization.USER_MESSAGE_NEED_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_FOOD_MORE_INFO => ScriptLocalization.USER_MESSAGE_NEED_FOOD_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_SLEEP => ScriptLocalization.USER_MESSAGE_NEED_SLEEPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_SLEEP_MORE_INFO => ScriptLocalization.USER_MESSAGE_NEED_SLEEP_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_VICTIM_DOOR => ScriptLocalization.USER_MESSAGE_NEED_VICTIM_DOOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_NEED_VICTIM_DOOR_MORE_INFO => ScriptLocalization.USER_MESSAGE_NEED_VICTIM_DOOR_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_RANK => ScriptLocalization.USER_MESSAGE_RANKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_RANK_MORE_INFO => ScriptLocalization.USER_MESSAGE_RANK_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// USER_MESSAGE_RESEARCH_DONE has no _MORE_INFO companion in this class listing. A caller that
  /// reads the pair pattern blindly must not expect a second text for this key.
  /// </summary>
  public static string USER_MESSAGE_RESEARCH_DONE => ScriptLocalization.USER_MESSAGE_RESEARCH_DONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_ROAD_OPENING => ScriptLocalization.USER_MESSAGE_ROAD_OPENINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_ROAD_OPENING_MORE_INFO => ScriptLocalization.USER_MESSAGE_ROAD_OPENING_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_SELECT_ADVERTISEMENT => ScriptLocalization.USER_MESSAGE_SELECT_ADVERTISEMENTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_SELECT_ADVERTISEMENT_MORE_INFO => ScriptLocalization.USER_MESSAGE_SELECT_ADVERTISEMENT_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_SPIDER => ScriptLocalization.USER_MESSAGE_SPIDEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_SPIDER_MORE_INFO => ScriptLocalization.USER_MESSAGE_SPIDER_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VICTIM_ARRIVING => ScriptLocalization.USER_MESSAGE_VICTIM_ARRIVINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VICTIM_ARRIVING_MORE_INFO => ScriptLocalization.USER_MESSAGE_VICTIM_ARRIVING_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VICTIM_TO_KILL => ScriptLocalization.USER_MESSAGE_VICTIM_TO_KILLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VICTIM_TO_KILL_MORE_INFO => ScriptLocalization.USER_MESSAGE_VICTIM_TO_KILL_MORE_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VILLAGER => ScriptLocalization.USER_MESSAGE_VILLAGEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string USER_MESSAGE_VILLAGER_INFO => ScriptLocalization.USER_MESSAGE_VILLAGER_INFOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// The UTIL_FEEDBACK_ keys are seven separate lookups, each indexed by the same language value.
  /// Reading several of them while the index changes can mix languages within one form.
  /// </summary>
  public static string UTIL_FEEDBACK_COMMENT => ScriptLocalization.UTIL_FEEDBACK_COMMENTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_EMAIL => ScriptLocalization.UTIL_FEEDBACK_EMAILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_NAME => ScriptLocalization.UTIL_FEEDBACK_NAMEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_OPERATION_DONE => ScriptLocalization.UTIL_FEEDBACK_OPERATION_DONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_SENDING => ScriptLocalization.UTIL_FEEDBACK_SENDINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_TITLE => ScriptLocalization.UTIL_FEEDBACK_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string UTIL_FEEDBACK_TITLE_BOX => ScriptLocalization.UTIL_FEEDBACK_TITLE_BOXOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// VICTIM and the VICTIM_TYPE_ entries are unrelated arrays despite the shared prefix. Reading
  /// VICTIM returns only its own element and never combines it with a type string.
  /// </summary>
  public static string VICTIM => ScriptLocalization.VICTIMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// VICTIM_TYPE_ANY is looked up the same way as the specific types below it. Choosing between ANY
  /// and a specific type happens in the caller, not in these getters.
  /// </summary>
  public static string VICTIM_TYPE_ANY => ScriptLocalization.VICTIM_TYPE_ANYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_BANKER => ScriptLocalization.VICTIM_TYPE_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_DENTIST => ScriptLocalization.VICTIM_TYPE_DENTISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_DOG => ScriptLocalization.VICTIM_TYPE_DOGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_GEEK => ScriptLocalization.VICTIM_TYPE_GEEKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_SPORT => ScriptLocalization.VICTIM_TYPE_SPORTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  public static string VICTIM_TYPE_TOURIST => ScriptLocalization.VICTIM_TYPE_TOURISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];

  /// <summary>
  /// WALL is the last key in sorted order, and its getter follows the same pattern as every member
  /// above: index WALLOnLanguage by the current language value and return that element unchanged.
  /// </summary>
  public static string WALL => ScriptLocalization.WALLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
}
