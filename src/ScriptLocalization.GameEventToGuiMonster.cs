/*
 * Exposes each localization term as a read-only static string property of ScriptLocalization.
 * Every getter indexes its own per-term array, named after the property with the suffix
 * OnLanguage, using the shared LocalizationManager.m_iCurrentLanguageIndexIfOneSource. Because all
 * properties read that one index, they all switch language together when it changes. Nothing is
 * cached: each read does a fresh array lookup, and this code keeps no state beyond the arrays and
 * the index it reads.
 */
using UnityEngine;
using I2.Loc;

public static partial class ScriptLocalization
{
   /// <summary>
   /// The getter evaluates one expression on every access. It reads
   /// m_iCurrentLanguageIndexIfOneSource, then returns the element at that position in
   /// GAME_EVENT_VILLAGE_SUMMER_BREAK_DESCRIPTIONOnLanguage. For example, with the index at 1 the
   /// getter returns element 1 of that array. An index that is negative or not below the array's
   /// length throws IndexOutOfRangeException, and a null array throws NullReferenceException. There
   /// is no setter, so callers can read the text but cannot assign to it.
   /// </summary>
   public static string GAME_EVENT_VILLAGE_SUMMER_BREAK_DESCRIPTION {get{ return GAME_EVENT_VILLAGE_SUMMER_BREAK_DESCRIPTIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
	/// <summary>
	/// The title and the description are separate terms with separate arrays, and each is looked up
	/// on its own read. If the language index changes between reading this title and reading the
	/// description above, the two strings come from different language positions.
	/// </summary>
	public static string GAME_EVENT_VILLAGE_SUMMER_BREAK_TITLE {get{ return GAME_EVENT_VILLAGE_SUMMER_BREAK_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The trailing digit is part of the term's name, not an index into a shared array. Each of the
   /// three questions has its own property and its own OnLanguage array, so adding another question
   /// means adding both a new property and a new array.
   /// </summary>
   public static string GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_1 {get{ return GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_1OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_2 {get{ return GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_2OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_3 {get{ return GAME_EVENT_VILLAIN_1_CHOICE_QUESTION_3OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_DESC_1 {get{ return GAME_EVENT_VILLAIN_1_DESC_1OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_DESC_2 {get{ return GAME_EVENT_VILLAIN_1_DESC_2OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_DESC_3 {get{ return GAME_EVENT_VILLAIN_1_DESC_3OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The array identifier is the property name plus OnLanguage, character for character, including
   /// the DIDN_T spelling. Renaming the array without also editing this getter stops the class
   /// compiling. Renaming only the property leaves the array reachable solely through the new name.
   /// </summary>
   public static string GAME_EVENT_VILLAIN_1_RESULT_DIDN_T_PAY {get{ return GAME_EVENT_VILLAIN_1_RESULT_DIDN_T_PAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_RESULT_PAY {get{ return GAME_EVENT_VILLAIN_1_RESULT_PAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VILLAIN_1_TITLE {get{ return GAME_EVENT_VILLAIN_1_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VIRUS_DESC {get{ return GAME_EVENT_VIRUS_DESCOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_EVENT_VIRUS_TITLE {get{ return GAME_EVENT_VIRUS_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The getter returns the stored string exactly as the array holds it. No string.Format or other
   /// substitution happens here, so any joining with counts or other values has to happen in the
   /// code that reads the property.
   /// </summary>
   public static string GAME_OVER_LOAD_LAST_SAVE {get{ return GAME_OVER_LOAD_LAST_SAVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_OVER_NB_DAY {get{ return GAME_OVER_NB_DAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_OVER_NB_KILL {get{ return GAME_OVER_NB_KILLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GAME_OVER_RESTART {get{ return GAME_OVER_RESTARTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Reading any of these alarm properties changes no state. Two reads at the same language index
   /// return the same array element, so repeated reads from UI code cost only an index lookup each
   /// time.
   /// </summary>
   public static string GUI_ALARM_BEHAVE_NONE {get{ return GUI_ALARM_BEHAVE_NONEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_BEHAVE_PREVIOUS {get{ return GUI_ALARM_BEHAVE_PREVIOUSOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_GOTO_RALLY {get{ return GUI_ALARM_GOTO_RALLYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_OFF {get{ return GUI_ALARM_OFFOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_ON {get{ return GUI_ALARM_ONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_PLACE_RALLY {get{ return GUI_ALARM_PLACE_RALLYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_RESUME_BEHAVE {get{ return GUI_ALARM_RESUME_BEHAVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_RESUME_TASK {get{ return GUI_ALARM_RESUME_TASKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_SET_BEHAVE {get{ return GUI_ALARM_SET_BEHAVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_SILENT {get{ return GUI_ALARM_SILENTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ALARM_STOP_TASK {get{ return GUI_ALARM_STOP_TASKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// GUI_ANGRY and GUI_FEED_BACK_ANGRY further down are distinct terms backed by distinct arrays.
   /// Editing the text or length of one array has no effect on the other.
   /// </summary>
   public static string GUI_ANGRY {get{ return GUI_ANGRYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ARCHIVE {get{ return GUI_ARCHIVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ATTRACT_VICTIM {get{ return GUI_ATTRACT_VICTIMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BACK {get{ return GUI_BACKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BATTERY {get{ return GUI_BATTERYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The class is static, so these build-menu properties are read through the type name with no
   /// instance. Because it is also partial, its members can be spread across several declarations
   /// of the same class, and the getters here resolve the OnLanguage arrays by name within it.
   /// </summary>
   public static string GUI_BUILD_MENU_BED {get{ return GUI_BUILD_MENU_BEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_DOOR {get{ return GUI_BUILD_MENU_DOOROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_FLOOR {get{ return GUI_BUILD_MENU_FLOOROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_FOOD {get{ return GUI_BUILD_MENU_FOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_FURNITURE {get{ return GUI_BUILD_MENU_FURNITUREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_LAMP {get{ return GUI_BUILD_MENU_LAMPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_PATH {get{ return GUI_BUILD_MENU_PATHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_RESEARCH {get{ return GUI_BUILD_MENU_RESEARCHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_STORAGE {get{ return GUI_BUILD_MENU_STORAGEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_BUILD_MENU_WALL {get{ return GUI_BUILD_MENU_WALLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CANCEL {get{ return GUI_CANCELOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CHARACTER_IDLE {get{ return GUI_CHARACTER_IDLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CHARACTER_ON_MISSION {get{ return GUI_CHARACTER_ON_MISSIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CLOSE {get{ return GUI_CLOSEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CONSUME_ELECTRICITY {get{ return GUI_CONSUME_ELECTRICITYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRAFT_QUANTITY {get{ return GUI_CRAFT_QUANTITYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The CANCIDATE spelling has to appear identically in the property and in its array name, which
   /// is why every CANCIDATE property in this group shares it. A search for a differently spelled
   /// term will not find these properties.
   /// </summary>
   public static string GUI_CRYPT_JOB_AD_CANCIDATE_CHOOSE {get{ return GUI_CRYPT_JOB_AD_CANCIDATE_CHOOSEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_CANCIDATE_NO_FREE_SLOT {get{ return GUI_CRYPT_JOB_AD_CANCIDATE_NO_FREE_SLOTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_CANCIDATE_SEND_THEM_AWAY {get{ return GUI_CRYPT_JOB_AD_CANCIDATE_SEND_THEM_AWAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_DESC {get{ return GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_DESCOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_TITLE {get{ return GUI_CRYPT_JOB_AD_CANCIDATE_WAITING_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Every array this group reads must have an entry at the current language index. If one array
   /// is shorter than the others, only the properties backed by that array throw, while the rest of
   /// the job-ad texts keep working.
   /// </summary>
   public static string GUI_CRYPT_JOB_AD_NB_APPLICATION {get{ return GUI_CRYPT_JOB_AD_NB_APPLICATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_PUBLISH {get{ return GUI_CRYPT_JOB_AD_PUBLISHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_QUALITY_DESC {get{ return GUI_CRYPT_JOB_AD_QUALITY_DESCOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_QUALITY_TITLE {get{ return GUI_CRYPT_JOB_AD_QUALITY_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_SIZE_DESC {get{ return GUI_CRYPT_JOB_AD_SIZE_DESCOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_SIZE_TITLE {get{ return GUI_CRYPT_JOB_AD_SIZE_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_TAB_TITLE {get{ return GUI_CRYPT_JOB_AD_TAB_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_WAITING_CANDIDATE {get{ return GUI_CRYPT_JOB_AD_WAITING_CANDIDATEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_AD_WAITING_CANDIDATE_DURATION_LEFT {get{ return GUI_CRYPT_JOB_AD_WAITING_CANDIDATE_DURATION_LEFTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_ADD_MINION_TYPE {get{ return GUI_CRYPT_JOB_ADD_MINION_TYPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_JOB_ADD_RANDOM_MINION_TYPE {get{ return GUI_CRYPT_JOB_ADD_RANDOM_MINION_TYPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Each getter dereferences LocalizationManager.m_iCurrentLanguageIndexIfOneSource at read time
   /// rather than capturing it. A caller that stores the returned string in a field keeps the old
   /// language's text after the index changes, so UI that must follow a language switch has to read
   /// the property again.
   /// </summary>
   public static string GUI_CRYPT_LEVEL_INCREASE_DESC {get{ return GUI_CRYPT_LEVEL_INCREASE_DESCOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_LEVEL_SELECT_NEW_MONSTER_TYPE {get{ return GUI_CRYPT_LEVEL_SELECT_NEW_MONSTER_TYPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_LEVEL_TAB_TITLE {get{ return GUI_CRYPT_LEVEL_TAB_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_LEVEL_TITLE {get{ return GUI_CRYPT_LEVEL_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_LEVEL_UNLOCK_MONSTER {get{ return GUI_CRYPT_LEVEL_UNLOCK_MONSTEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_SLOT_UNLOCK_TAB_TITLE {get{ return GUI_CRYPT_SLOT_UNLOCK_TAB_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_CRYPT_SLOT_UNLOCK_TITLE {get{ return GUI_CRYPT_SLOT_UNLOCK_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// GUI_DAY and GUI_DAYS_SHORT on the next line are independent terms with their own arrays. Code
   /// that needs both a full and a short form must read the two properties separately, because
   /// neither is derived from the other here.
   /// </summary>
   public static string GUI_DAY {get{ return GUI_DAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_DAYS_SHORT {get{ return GUI_DAYS_SHORTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_DEMO_REDEMARRER_TEXT {get{ return GUI_DEMO_REDEMARRER_TEXTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_DESTRUCTIBLE_BROKEN {get{ return GUI_DESTRUCTIBLE_BROKENOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_DONE {get{ return GUI_DONEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Terms in this file use both the FEED_BACK prefix and the FEEDBACK prefix, with
   /// GUI_FEEDBACK_CAN_T_AFFORD further down as an example. A search or tool that groups feedback
   /// texts by one prefix will miss the properties spelled with the other.
   /// </summary>
   public static string GUI_FEED_BACK_ANGRY {get{ return GUI_FEED_BACK_ANGRYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_CAN_GO_THERE {get{ return GUI_FEED_BACK_CAN_GO_THEREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_CAN_T_BROOM {get{ return GUI_FEED_BACK_CAN_T_BROOMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_CAN_T_DIG {get{ return GUI_FEED_BACK_CAN_T_DIGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_FEED {get{ return GUI_FEED_BACK_FEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_KILL {get{ return GUI_FEED_BACK_KILLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_NOT_ENOUGH_STAMINA {get{ return GUI_FEED_BACK_NOT_ENOUGH_STAMINAOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_RAGE {get{ return GUI_FEED_BACK_RAGEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_REPAIR {get{ return GUI_FEED_BACK_REPAIROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEED_BACK_SUSPICION {get{ return GUI_FEED_BACK_SUSPICIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEEDBACK_CAN_T_AFFORD {get{ return GUI_FEEDBACK_CAN_T_AFFORDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FEEDBACK_CAN_T_BUILD_NEED_MORE_RESOURCES {get{ return GUI_FEEDBACK_CAN_T_BUILD_NEED_MORE_RESOURCESOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Like every getter here, this one takes no arguments. Any number the text refers to, such as
   /// an instance limit, is not supplied through this property.
   /// </summary>
   public static string GUI_FEEDBACK_MAX_INSTANCE {get{ return GUI_FEEDBACK_MAX_INSTANCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_FOOD_LEVEL {get{ return GUI_FOOD_LEVELOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_HELP {get{ return GUI_HELPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_HOURS_SHORT {get{ return GUI_HOURS_SHORTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The ADD and REMOVE zone terms for BLOOD and FIRE form four separate properties, each backed
   /// by its own array. Swapping between add and remove text is up to the caller choosing which
   /// property to read.
   /// </summary>
   public static string GUI_ICON_ADD_ZONE_BLOOD {get{ return GUI_ICON_ADD_ZONE_BLOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_ADD_ZONE_FIRE {get{ return GUI_ICON_ADD_ZONE_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_DAY_FOOD_LEFT {get{ return GUI_ICON_DAY_FOOD_LEFTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_GOLD_COIN {get{ return GUI_ICON_GOLD_COINOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_NUMBER_OF_VICTIM_KILLED {get{ return GUI_ICON_NUMBER_OF_VICTIM_KILLEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_REMOVE_ZONE_BLOOD {get{ return GUI_ICON_REMOVE_ZONE_BLOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_REMOVE_ZONE_FIRE {get{ return GUI_ICON_REMOVE_ZONE_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_ICON_SUSPICION {get{ return GUI_ICON_SUSPICIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The intro texts are individual properties numbered in their names, and nothing in this class
   /// gathers them into a collection. Code that shows them in sequence must name each property
   /// explicitly, and any reordering or insertion happens in that caller.
   /// </summary>
   public static string GUI_INTRO_TEXT_01 {get{ return GUI_INTRO_TEXT_01OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_02 {get{ return GUI_INTRO_TEXT_02OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_03 {get{ return GUI_INTRO_TEXT_03OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_04 {get{ return GUI_INTRO_TEXT_04OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_05 {get{ return GUI_INTRO_TEXT_05OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_06 {get{ return GUI_INTRO_TEXT_06OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_07 {get{ return GUI_INTRO_TEXT_07OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_08 {get{ return GUI_INTRO_TEXT_08OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_09 {get{ return GUI_INTRO_TEXT_09OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_10 {get{ return GUI_INTRO_TEXT_10OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_11 {get{ return GUI_INTRO_TEXT_11OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The 12a, 12b and 12c terms sit between 11 and 13 only by name. Each lowercase suffix carries
   /// through into its array identifier, for example GUI_INTRO_TEXT_12aOnLanguage. A loop that
   /// builds names from two-digit numbers would not reach these three.
   /// </summary>
   public static string GUI_INTRO_TEXT_12a {get{ return GUI_INTRO_TEXT_12aOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_12b {get{ return GUI_INTRO_TEXT_12bOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_12c {get{ return GUI_INTRO_TEXT_12cOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_INTRO_TEXT_13 {get{ return GUI_INTRO_TEXT_13OnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LATER {get{ return GUI_LATEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LIFE_LEVEL {get{ return GUI_LIFE_LEVELOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The log terms return their stored text unchanged on each read. Appending log entries or
   /// filling in details such as which victims arrived is done by whatever code reads these
   /// properties.
   /// </summary>
   public static string GUI_LOG_ESCAPE {get{ return GUI_LOG_ESCAPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LOG_EVENT {get{ return GUI_LOG_EVENTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LOG_MONSTER_ESCAPE {get{ return GUI_LOG_MONSTER_ESCAPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LOG_VITIMS_ARRIVED {get{ return GUI_LOG_VITIMS_ARRIVEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_LOYALTY {get{ return GUI_LOYALTYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MANSION_NAME {get{ return GUI_MANSION_NAMEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// Each resource measure has its own term, so the six MEASURE properties can differ per language
   /// independently. Adding a new resource type needs a new property and a matching OnLanguage
   /// array with an entry for every language position.
   /// </summary>
   public static string GUI_MEASURE_EVIL_WOOD {get{ return GUI_MEASURE_EVIL_WOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MEASURE_GOLD {get{ return GUI_MEASURE_GOLDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MEASURE_METAL {get{ return GUI_MEASURE_METALOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MEASURE_NORMAL_WOOD {get{ return GUI_MEASURE_NORMAL_WOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MEASURE_RATION {get{ return GUI_MEASURE_RATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   public static string GUI_MEASURE_STONE {get{ return GUI_MEASURE_STONEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
   /// <summary>
   /// The last getter follows the same pattern as every one above. With the language index at 0 it
   /// returns GUI_MONSTER_CHOOSER_MISSION_CONFIRM_BUTTONOnLanguage[0]. An index past that array's
   /// end throws instead of falling back to another language.
   /// </summary>
   public static string GUI_MONSTER_CHOOSER_MISSION_CONFIRM_BUTTON {get{ return GUI_MONSTER_CHOOSER_MISSION_CONFIRM_BUTTONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }}
}
