/*
 * Exposes localized text as static read-only properties, one per text key, running in ordinal key
 * order from SCENARIO_PROGRESSIVE to TRAITS_HARD_DECAYING. Every getter reads
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource at the moment of access and uses it to
 * index the table whose name is the property name plus OnLanguage, returning that element as is.
 * The only shared state is that index, so once the manager's index changes, the next read of any
 * property follows it, with no refresh step here. The one condition on callers is that the index
 * points at a position each table can serve when a property is read.
 */
using UnityEngine;
using I2.Loc;


    public static partial class ScriptLocalization
    {
        /// <summary>
        /// The result comes from a single lookup: take the current index, then index
        /// SCENARIO_PROGRESSIVEOnLanguage with it. With the index at 0 this returns element 0; with
        /// the index at 3 it returns element 3 of the same table.
        /// </summary>
        public static string SCENARIO_PROGRESSIVE { get { return SCENARIO_PROGRESSIVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Nothing is cached. A read before and a read after a language switch give different
		/// strings, but a string a caller stored from the first read stays in the old language
		/// until the caller reads the property again.
		/// </summary>
		public static string SCENARIO_RANDOM { get { return SCENARIO_RANDOMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The only link between a property and its table is the name. Renaming SELECT_ALL means
		/// renaming SELECT_ALLOnLanguage too, or this getter refers to an identifier that no longer
		/// exists and the class stops compiling.
		/// </summary>
		public static string SELECT_ALL { get { return SELECT_ALLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Get-only: assigning to ScriptLocalization.SETTING_AUTOSAVE_FREQUENCY is a compile error,
		/// so changing the displayed text means changing the table entry, not this property.
		/// </summary>
		public static string SETTING_AUTOSAVE_FREQUENCY { get { return SETTING_AUTOSAVE_FREQUENCYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_AUTOSAVE_MAX { get { return SETTING_AUTOSAVE_MAXOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// No bounds check or fallback language is applied here. Whatever the table's indexer does
		/// with an index past its last entry is exactly what the caller of SETTING_CREDIT gets.
		/// </summary>
		public static string SETTING_CREDIT { get { return SETTING_CREDITOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_EXIT { get { return SETTING_EXITOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_GO_MAIN_MENU { get { return SETTING_GO_MAIN_MENUOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The element is passed through untouched, with no null check, trimming or formatting. An
		/// empty or null entry at the current index therefore reaches the caller unchanged.
		/// </summary>
		public static string SETTING_HELP_BEGIN { get { return SETTING_HELP_BEGINOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The language-name keys use the same current index as every other key. Each language's
		/// label is therefore returned in the currently selected language. For example, with the
		/// index at 1, SETTING_LANGUAGE_ENGLISH returns element 1 of its own table.
		/// </summary>
		public static string SETTING_LANGUAGE_BRAZILIAN_PORTUGUESE { get { return SETTING_LANGUAGE_BRAZILIAN_PORTUGUESEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_LANGUAGE_ENGLISH { get { return SETTING_LANGUAGE_ENGLISHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_LANGUAGE_FRENCH { get { return SETTING_LANGUAGE_FRENCHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_LANGUAGE_GERMAN { get { return SETTING_LANGUAGE_GERMANOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_LANGUAGE_RUSSIAN { get { return SETTING_LANGUAGE_RUSSIANOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The order is ordinal by key name, so SETTING_LOAD sits before
		/// SETTING_LOAD_SELECTI_A_FILE because a name that is a prefix of another sorts first. A
		/// new key belongs at its sorted position.
		/// </summary>
		public static string SETTING_LOAD { get { return SETTING_LOADOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_LOAD_SELECTI_A_FILE { get { return SETTING_LOAD_SELECTI_A_FILEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_MAIN_MENU { get { return SETTING_MAIN_MENUOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_MUSIC_VOLUME { get { return SETTING_MUSIC_VOLUMEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_PAUSE_FX { get { return SETTING_PAUSE_FXOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_PROGRESSION_LOST { get { return SETTING_PROGRESSION_LOSTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_RESTART { get { return SETTING_RESTARTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_RESTART_DEMO { get { return SETTING_RESTART_DEMOOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// This text is resolved like any other. If it is read right after the index has changed,
		/// it already comes back in the newly selected language.
		/// </summary>
		public static string SETTING_RESTART_LANGUAGE_SWITCH { get { return SETTING_RESTART_LANGUAGE_SWITCHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_SAVE { get { return SETTING_SAVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_SAVE_EREASE_FILE { get { return SETTING_SAVE_EREASE_FILEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_SCREEN_SHAKING { get { return SETTING_SCREEN_SHAKINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_SCREEN_VIGNETING { get { return SETTING_SCREEN_VIGNETINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_SOUND_VOLUME { get { return SETTING_SOUND_VOLUMEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SETTING_VSYNCH { get { return SETTING_VSYNCHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHIELD { get { return SHIELDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Each property fetches the index anew. A line of text built from SHOP_BUY, SHOP_PRICE and
		/// SHOP_TOTAL stays in one language only if the index does not change between those three
		/// reads.
		/// </summary>
		public static string SHOP_BUY { get { return SHOP_BUYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_BUY_ITEM { get { return SHOP_BUY_ITEMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_BUY_MONSTER { get { return SHOP_BUY_MONSTEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// All members are static, so no instance or setup call is needed in this code. C# runs the
		/// class's static initialization before its static members are first used.
		/// </summary>
		public static string SHOP_COUNT { get { return SHOP_COUNTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_ITEM { get { return SHOP_ITEMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_PLAYER_MONEY { get { return SHOP_PLAYER_MONEYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_PRICE { get { return SHOP_PRICEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_QUANTITY_AVAILABLE { get { return SHOP_QUANTITY_AVAILABLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_SELL { get { return SHOP_SELLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_SELL_ITEM { get { return SHOP_SELL_ITEMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SHOP_TOTAL { get { return SHOP_TOTALOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Like every getter here, this one takes no arguments. Any name or value shown next to the
		/// text has to be combined with the returned string by the caller.
		/// </summary>
		public static string SIGN_EVIL_CONTRACT { get { return SIGN_EVIL_CONTRACTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SKIP { get { return SKIPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SLOWDOWN { get { return SLOWDOWNOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SPEEDUP { get { return SPEEDUPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The STORAGE_ keys have their own tables, separate from SELECT_ALL. Editing the text of
		/// SELECT_ALL does not change STORAGE_SELECT_ALL_TYPE, and the reverse is also true.
		/// </summary>
		public static string STORAGE_PANEL_TITLE { get { return STORAGE_PANEL_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string STORAGE_SELECT_ALL_TYPE { get { return STORAGE_SELECT_ALL_TYPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string STORAGE_SELECT_NONE_TYPE { get { return STORAGE_SELECT_NONE_TYPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string STORAGE_SELECT_TYPE_DESCRIPTION { get { return STORAGE_SELECT_TYPE_DESCRIPTIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The five SUB_PRIORITY_ keys appear in alphabetical order: HIGH, LOW, NORMAL, VERY_HIGH,
		/// VERY_LOW. Their position in the file does not encode any ranking, and code that needs a
		/// ranking cannot take it from the order here.
		/// </summary>
		public static string SUB_PRIORITY_HIGH { get { return SUB_PRIORITY_HIGHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUB_PRIORITY_LOW { get { return SUB_PRIORITY_LOWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUB_PRIORITY_NORMAL { get { return SUB_PRIORITY_NORMALOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUB_PRIORITY_VERY_HIGH { get { return SUB_PRIORITY_VERY_HIGHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUB_PRIORITY_VERY_LOW { get { return SUB_PRIORITY_VERY_LOWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Each SUSPICION_ property returns fixed text from its table. No counts or amounts are
		/// inserted here, even for the victim-count keys.
		/// </summary>
		public static string SUSPICION_KILLED_INSIDE { get { return SUSPICION_KILLED_INSIDEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_KILLED_OUTSIDE { get { return SUSPICION_KILLED_OUTSIDEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_NB_VICTIMS_BONUS { get { return SUSPICION_NB_VICTIMS_BONUSOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_NB_VICTIMS_MALUS { get { return SUSPICION_NB_VICTIMS_MALUSOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_OK { get { return SUSPICION_OKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_VICTIM_ESCAPE { get { return SUSPICION_VICTIM_ESCAPEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string SUSPICION_VILLAGER_ATTACK { get { return SUSPICION_VILLAGER_ATTACKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_EXPERIENCE_TO_NEXT_LEVEL { get { return TASK_EXPERIENCE_TO_NEXT_LEVELOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// TASK_GROUP_TYPE_X and TASK_GROUP_TYPE_TITLE_X are distinct properties backed by distinct
		/// tables. Changing one entry leaves its counterpart as it was.
		/// </summary>
		public static string TASK_GROUP_TYPE_BUILD { get { return TASK_GROUP_TYPE_BUILDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_COMMUNICATION { get { return TASK_GROUP_TYPE_COMMUNICATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_COOKING { get { return TASK_GROUP_TYPE_COOKINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_CUTTING_WOOD { get { return TASK_GROUP_TYPE_CUTTING_WOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_DIGGING { get { return TASK_GROUP_TYPE_DIGGINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_FACTORY { get { return TASK_GROUP_TYPE_FACTORYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_FEED { get { return TASK_GROUP_TYPE_FEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// TASK_GROUP_TYPE_FEED_TITLE and TASK_GROUP_TYPE_TITLE_FEED differ only in word order, yet
		/// they read different tables. The same holds for TASK_GROUP_TYPE_SLEEP_TITLE and
		/// TASK_GROUP_TYPE_TITLE_SLEEP, so a caller must use the exact name it means.
		/// </summary>
		public static string TASK_GROUP_TYPE_FEED_TITLE { get { return TASK_GROUP_TYPE_FEED_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_FIRE { get { return TASK_GROUP_TYPE_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_GATHERING_RESSOURCE { get { return TASK_GROUP_TYPE_GATHERING_RESSOURCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_INVOCATION { get { return TASK_GROUP_TYPE_INVOCATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_LABORATORY { get { return TASK_GROUP_TYPE_LABORATORYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_MAINTENANCE { get { return TASK_GROUP_TYPE_MAINTENANCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_REFILL { get { return TASK_GROUP_TYPE_REFILLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_ROOM { get { return TASK_GROUP_TYPE_ROOMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_SLEEP { get { return TASK_GROUP_TYPE_SLEEPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_SLEEP_TITLE { get { return TASK_GROUP_TYPE_SLEEP_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_STORE_RESSOURCES { get { return TASK_GROUP_TYPE_STORE_RESSOURCESOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The TITLE_ names sort after every TASK_GROUP_TYPE_S name because T follows S. That is
		/// why this run begins only after TASK_GROUP_TYPE_STORE_RESSOURCES, while
		/// TASK_GROUP_TYPE_TRAINING comes after the TITLE_ run.
		/// </summary>
		public static string TASK_GROUP_TYPE_TITLE_BUILD { get { return TASK_GROUP_TYPE_TITLE_BUILDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_COMMUNICATION { get { return TASK_GROUP_TYPE_TITLE_COMMUNICATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_COOKING { get { return TASK_GROUP_TYPE_TITLE_COOKINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_CUTTING_WOOD { get { return TASK_GROUP_TYPE_TITLE_CUTTING_WOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_DIGGING { get { return TASK_GROUP_TYPE_TITLE_DIGGINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_FACTORY { get { return TASK_GROUP_TYPE_TITLE_FACTORYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_FEED { get { return TASK_GROUP_TYPE_TITLE_FEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_FIRE { get { return TASK_GROUP_TYPE_TITLE_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_GATHERING_RESOURCE { get { return TASK_GROUP_TYPE_TITLE_GATHERING_RESOURCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_INVOCATION { get { return TASK_GROUP_TYPE_TITLE_INVOCATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_LABORATORY { get { return TASK_GROUP_TYPE_TITLE_LABORATORYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_MAINTENANCE { get { return TASK_GROUP_TYPE_TITLE_MAINTENANCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_REFILL { get { return TASK_GROUP_TYPE_TITLE_REFILLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_SLEEP { get { return TASK_GROUP_TYPE_TITLE_SLEEPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_STORE_RESSOURCES { get { return TASK_GROUP_TYPE_TITLE_STORE_RESSOURCESOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TITLE_TRAINING { get { return TASK_GROUP_TYPE_TITLE_TRAININGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_GROUP_TYPE_TRAINING { get { return TASK_GROUP_TYPE_TRAININGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_IMPROVE { get { return TASK_IMPROVEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The TASK_PRIORITY_ keys are DIRECTION, HIGH and LOW. They share no table with the five
		/// SUB_PRIORITY_ keys, so the two groups can be edited independently.
		/// </summary>
		public static string TASK_PRIORITY_DIRECTION { get { return TASK_PRIORITY_DIRECTIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_PRIORITY_HIGH { get { return TASK_PRIORITY_HIGHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_PRIORITY_LOW { get { return TASK_PRIORITY_LOWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_STAR_HELP { get { return TASK_STAR_HELPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_TOKEN { get { return TASK_TOKENOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TASK_TOKEN_TITLE { get { return TASK_TOKEN_TITLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Any status text returned here depends only on the index and the table. This getter does
		/// not check any game state before choosing an entry.
		/// </summary>
		public static string TECH_LOCKED { get { return TECH_LOCKEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string THROW_UP { get { return THROW_UPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAINING_XP { get { return TRAINING_XPOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// The TRAITS_ names sort in ordinal order too, which places all TRAITS_DESC_ entries
		/// between TRAITS_BLEED_RESIST and TRAITS_DODGE_CLOSE_COMBAT.
		/// </summary>
		public static string TRAITS_ADRENALIN_JUNKY { get { return TRAITS_ADRENALIN_JUNKYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_BLEED_RESIST { get { return TRAITS_BLEED_RESISTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// A name and its description are paired only by naming. TRAITS_BLEED_RESIST and
		/// TRAITS_DESC_BLEED_RESIST read separate tables, and nothing in the code ties one to the
		/// other.
		/// </summary>
		public static string TRAITS_DESC_BLEED_RESIST { get { return TRAITS_DESC_BLEED_RESISTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_COMMUNICATION { get { return TRAITS_DESC_COMMUNICATIONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_DECAYING { get { return TRAITS_DESC_DECAYINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_DECAYING_TO_DEATH { get { return TRAITS_DESC_DECAYING_TO_DEATHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_DODGE_CLOSE_COMBAT { get { return TRAITS_DESC_DODGE_CLOSE_COMBATOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_DODGE_RANGE_COMBAT { get { return TRAITS_DESC_DODGE_RANGE_COMBATOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_EAT_RATIO { get { return TRAITS_DESC_EAT_RATIOOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_IMMUNE_FIRE { get { return TRAITS_DESC_IMMUNE_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_LABORATORY { get { return TRAITS_DESC_LABORATORYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_LOYALTY { get { return TRAITS_DESC_LOYALTYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_MAX_LIFE { get { return TRAITS_DESC_MAX_LIFEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_MORE_TOKEN { get { return TRAITS_DESC_MORE_TOKENOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_NOT_SCARY { get { return TRAITS_DESC_NOT_SCARYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_POISON_RESISTANCE { get { return TRAITS_DESC_POISON_RESISTANCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_SKELETON { get { return TRAITS_DESC_SKELETONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_SLEEP_HOUR { get { return TRAITS_DESC_SLEEP_HOUROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_STAMINA { get { return TRAITS_DESC_STAMINAOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_STARVING_DIEING { get { return TRAITS_DESC_STARVING_DIEINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_SUN_BRUN { get { return TRAITS_DESC_SUN_BRUNOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_WALKING_SPEED { get { return TRAITS_DESC_WALKING_SPEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DESC_WEAPON_COOLDOWN { get { return TRAITS_DESC_WEAPON_COOLDOWNOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DODGE_CLOSE_COMBAT { get { return TRAITS_DODGE_CLOSE_COMBATOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// Paired names do not always match exactly: this key ends in DODGE_RANGE while its DESC
		/// counterpart ends in DODGE_RANGE_COMBAT. A lookup that builds one name from the other
		/// would not find it.
		/// </summary>
		public static string TRAITS_DODGE_RANGE { get { return TRAITS_DODGE_RANGEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_DYING_DECAY { get { return TRAITS_DYING_DECAYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_EASY_GOING { get { return TRAITS_EASY_GOINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_FIRE_PROOF { get { return TRAITS_FIRE_PROOFOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		public static string TRAITS_FIRE_RESISTANT { get { return TRAITS_FIRE_RESISTANTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
		/// <summary>
		/// This is the last key in ordinal order. A new key that sorts after TRAITS_HARD_DECAYING
		/// goes below this line, and it needs an OnLanguage table with an entry at every index the
		/// manager can report.
		/// </summary>
		public static string TRAITS_HARD_DECAYING { get { return TRAITS_HARD_DECAYINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; } }
    }
