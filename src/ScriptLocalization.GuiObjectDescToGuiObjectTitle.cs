/*
 * Exposes read-only static string properties, one per text key, that return localized text for GUI
 * objects: descriptions, extra-info lines and titles. Each getter reads
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource at the moment of the call. It uses that
 * value to index a per-language table named after the property plus the suffix OnLanguage. Nothing
 * is cached, so a language switch shows on the next read. The properties have no setters, share
 * only that index and their tables, and need no order of calls.
 */
using System.CodeDom.Compiler;

using I2.Loc;

public static partial class ScriptLocalization
{
	/// <summary>
	/// Every property in this class has the same shape: a getter only, no backing field and one
	/// lookup per read. Reading the same property many times repeats the lookup each time and
	/// stores no result.
	/// </summary>
	public static string GUI_OBJECT_DESC_STORAGE_MATERIALS
	{
		// The language index picks the row. If it holds 2, this returns element 2 of
		// GUI_OBJECT_DESC_STORAGE_MATERIALSOnLanguage. There is no bounds check, default or
		// fallback text here. The index must be a valid position in the table, and an invalid one
		// gets whatever the table's indexer does on a miss.
		get { return GUI_OBJECT_DESC_STORAGE_MATERIALSOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_SWORD
	{
		// The index is read on every call, so a string a caller got before a language change keeps
		// the old text. A caller that holds the returned string must read the property again to
		// get the new language.
		get { return GUI_OBJECT_DESC_SWORDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TANNIC_ROOT_PENDANT
	{
		// Adding a key means adding a property of exactly this form and a table whose name is the
		// property name plus OnLanguage. The getter compiles only if that table exists and its
		// indexer accepts the index's type.
		get { return GUI_OBJECT_DESC_TANNIC_ROOT_PENDANTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TESLA_COIL
	{
		// The getter does not inspect the element it returns. Whatever sits at the current index,
		// including null or an empty string, goes to the caller unchanged, so empty or missing
		// text can only come from the table's contents.
		get { return GUI_OBJECT_DESC_TESLA_COILOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TOE_TAG
	{
		// The getter builds no text from parts and applies no formatting. The returned value is
		// the stored element exactly as it is.
		get { return GUI_OBJECT_DESC_TOE_TAGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TOOTH_FURNITURE
	{
		get { return GUI_OBJECT_DESC_TOOTH_FURNITUREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TOOTH_NECKLACE
	{
		get { return GUI_OBJECT_DESC_TOOTH_NECKLACEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TORCH
	{
		// The lookup gives the same result from any caller. The getter takes no arguments and
		// depends only on the shared index and this property's own table.
		get { return GUI_OBJECT_DESC_TORCHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAINING_BASIC
	{
		get { return GUI_OBJECT_DESC_TRAINING_BASICOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAP_PUSHING
	{
		get { return GUI_OBJECT_DESC_TRAP_PUSHINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_DESC_TRAP_ROTATING and the GUI_OBJECT_DESC_TRAP_ROTATING_BANKER property below
	/// are separate keys with separate tables. Changing the text of one has no effect on the other,
	/// even though one name begins with the other.
	/// </summary>
	public static string GUI_OBJECT_DESC_TRAP_ROTATING
	{
		get { return GUI_OBJECT_DESC_TRAP_ROTATINGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAP_ROTATING_BANKER
	{
		get { return GUI_OBJECT_DESC_TRAP_ROTATING_BANKEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The TRAPS_ prefix starting here and the TRAP_ prefix above name distinct keys, each with its
	/// own table. The getters do no prefix matching between them.
	/// </summary>
	public static string GUI_OBJECT_DESC_TRAPS_COCOON
	{
		get { return GUI_OBJECT_DESC_TRAPS_COCOONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAPS_POISON
	{
		get { return GUI_OBJECT_DESC_TRAPS_POISONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAPS_SAW
	{
		get { return GUI_OBJECT_DESC_TRAPS_SAWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TRAPS_SPIKE
	{
		get { return GUI_OBJECT_DESC_TRAPS_SPIKEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TREE
	{
		get { return GUI_OBJECT_DESC_TREEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TURRET_SKELETON
	{
		get { return GUI_OBJECT_DESC_TURRET_SKELETONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// A short key such as GUI_OBJECT_DESC_TV is read exactly like the long ones. Name length plays
	/// no part in the lookup, only the table paired with the name.
	/// </summary>
	public static string GUI_OBJECT_DESC_TV
	{
		get { return GUI_OBJECT_DESC_TVOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_TWO_HEAD_BABY_DUCK_IN_JAR
	{
		get { return GUI_OBJECT_DESC_TWO_HEAD_BABY_DUCK_IN_JAROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_VENDING_MACHINE
	{
		get { return GUI_OBJECT_DESC_VENDING_MACHINEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_VENITIAN_PLAGUE_MASK
	{
		get { return GUI_OBJECT_DESC_VENITIAN_PLAGUE_MASKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// This name is used exactly as it stands. The getter reads the table with the same spelling
	/// plus OnLanguage, so the property name and the table name must stay matched character for
	/// character.
	/// </summary>
	public static string GUI_OBJECT_DESC_VICITM_BODY
	{
		get { return GUI_OBJECT_DESC_VICITM_BODYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// Renaming a property changes the public identifier that callers compile against, so every use
	/// of the old name stops building. The paired table must be renamed with it for this getter to
	/// compile.
	/// </summary>
	public static string GUI_OBJECT_DESC_VICTIM_HEAD
	{
		get { return GUI_OBJECT_DESC_VICTIM_HEADOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_VIDEO_CASETTE
	{
		get { return GUI_OBJECT_DESC_VIDEO_CASETTEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_VOODOO_DOLL
	{
		get { return GUI_OBJECT_DESC_VOODOO_DOLLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_BRICK
	{
		get { return GUI_OBJECT_DESC_WALL_BRICKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_CONCRETE
	{
		get { return GUI_OBJECT_DESC_WALL_CONCRETEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_IRON
	{
		get { return GUI_OBJECT_DESC_WALL_IRONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_STONE
	{
		get { return GUI_OBJECT_DESC_WALL_STONEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The four tapestry colours are four independent keys, each with its own per-language table.
	/// Each colour's text is stored and read separately, and no colour falls back to another.
	/// </summary>
	public static string GUI_OBJECT_DESC_WALL_TAPESTRY_BLUE
	{
		get { return GUI_OBJECT_DESC_WALL_TAPESTRY_BLUEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_TAPESTRY_GREEN
	{
		get { return GUI_OBJECT_DESC_WALL_TAPESTRY_GREENOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_TAPESTRY_RED
	{
		get { return GUI_OBJECT_DESC_WALL_TAPESTRY_REDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_TAPESTRY_YELLOW
	{
		get { return GUI_OBJECT_DESC_WALL_TAPESTRY_YELLOWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_DESC_WALL_WOOD, _DARK and _LIGHT are three separate lookups. The plain variant is
	/// not a default that the other two fall back on.
	/// </summary>
	public static string GUI_OBJECT_DESC_WALL_WOOD
	{
		get { return GUI_OBJECT_DESC_WALL_WOODOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_WOOD_DARK
	{
		get { return GUI_OBJECT_DESC_WALL_WOOD_DARKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WALL_WOOD_LIGHT
	{
		get { return GUI_OBJECT_DESC_WALL_WOOD_LIGHTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WATCHES_STAND
	{
		get { return GUI_OBJECT_DESC_WATCHES_STANDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WEAPON_FORK
	{
		get { return GUI_OBJECT_DESC_WEAPON_FORKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WEB_ON_GROUND
	{
		get { return GUI_OBJECT_DESC_WEB_ON_GROUNDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WHITE_TILE
	{
		get { return GUI_OBJECT_DESC_WHITE_TILEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WOOD_EVIL
	{
		get { return GUI_OBJECT_DESC_WOOD_EVILOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WOOD_NORMAL
	{
		get { return GUI_OBJECT_DESC_WOOD_NORMALOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_DESC_WOOD_STAKE
	{
		get { return GUI_OBJECT_DESC_WOOD_STAKEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// This is the last entry of the description group. Each getter in the group indexes only its
	/// own table, so the order of the group has no effect on any result.
	/// </summary>
	public static string GUI_OBJECT_DESC_WORM_IN_JAR
	{
		get { return GUI_OBJECT_DESC_WORM_IN_JAROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// All three groups, descriptions, extra info and titles, read the same index, so they switch
	/// language together. This requires that position i in every table hold the same language. For
	/// example, with the index at 0, every property returns element 0 of its table, so the tables
	/// must share one language order.
	/// </summary>
	public static string GUI_OBJECT_EXTRA_INFO_DETERIORATE
	{
		get { return GUI_OBJECT_EXTRA_INFO_DETERIORATEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_FIRE
	{
		get { return GUI_OBJECT_EXTRA_INFO_FIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_EXTRA_INFO_FLOOR_CLEANING_SPEED and the GUI_OBJECT_EXTRA_INFO_FLOOR_SPEED
	/// property below are unrelated lookups despite the shared words. Each returns only its own
	/// table's element.
	/// </summary>
	public static string GUI_OBJECT_EXTRA_INFO_FLOOR_CLEANING_SPEED
	{
		get { return GUI_OBJECT_EXTRA_INFO_FLOOR_CLEANING_SPEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_FLOOR_SPEED
	{
		get { return GUI_OBJECT_EXTRA_INFO_FLOOR_SPEEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_GO_BAD
	{
		get { return GUI_OBJECT_EXTRA_INFO_GO_BADOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_LIGHT
	{
		get { return GUI_OBJECT_EXTRA_INFO_LIGHTOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_NEED_REPAIR
	{
		get { return GUI_OBJECT_EXTRA_INFO_NEED_REPAIROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_SOLIDITY
	{
		get { return GUI_OBJECT_EXTRA_INFO_SOLIDITYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The three TREE_ extra-info keys are read one by one. No getter here combines or chains
	/// another property's text.
	/// </summary>
	public static string GUI_OBJECT_EXTRA_INFO_TREE_GROW
	{
		get { return GUI_OBJECT_EXTRA_INFO_TREE_GROWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_TREE_PRODUCE
	{
		get { return GUI_OBJECT_EXTRA_INFO_TREE_PRODUCEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_EXTRA_INFO_TREE_SPIRIT_ENERGY
	{
		get { return GUI_OBJECT_EXTRA_INFO_TREE_SPIRIT_ENERGYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The title group starts here and works the same way. A title and its matching description are
	/// two separate keys with separate tables, so translating one does not translate the other.
	/// </summary>
	public static string GUI_OBJECT_TITLE_ADVANCED_BED
	{
		get { return GUI_OBJECT_TITLE_ADVANCED_BEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_ADVERTISING_PANEL
	{
		get { return GUI_OBJECT_TITLE_ADVERTISING_PANELOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_AQUARIUM_PIRANHA
	{
		get { return GUI_OBJECT_TITLE_AQUARIUM_PIRANHAOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_ARCADE_CABINET
	{
		get { return GUI_OBJECT_TITLE_ARCADE_CABINETOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_ARM_CHAIR
	{
		get { return GUI_OBJECT_TITLE_ARM_CHAIROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BABOON_MUMMY
	{
		get { return GUI_OBJECT_TITLE_BABOON_MUMMYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BABY_SHARK_IN_JAR
	{
		get { return GUI_OBJECT_TITLE_BABY_SHARK_IN_JAROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BALL_CHAIN
	{
		get { return GUI_OBJECT_TITLE_BALL_CHAINOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BASEBALL_BAT
	{
		get { return GUI_OBJECT_TITLE_BASEBALL_BATOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BASEBALL_HELMET
	{
		get { return GUI_OBJECT_TITLE_BASEBALL_HELMETOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BASIC_CHAIR
	{
		get { return GUI_OBJECT_TITLE_BASIC_CHAIROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BASIC_TABLE
	{
		get { return GUI_OBJECT_TITLE_BASIC_TABLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BAT_MUMMY
	{
		get { return GUI_OBJECT_TITLE_BAT_MUMMYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BATON
	{
		get { return GUI_OBJECT_TITLE_BATONOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BED_GAZ_MASTER
	{
		get { return GUI_OBJECT_TITLE_BED_GAZ_MASTEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// Each bed variant is its own key. GUI_OBJECT_TITLE_BED_GENERIC is looked up like the rest and
	/// is not used as a fallback for the other bed titles.
	/// </summary>
	public static string GUI_OBJECT_TITLE_BED_GENERIC
	{
		get { return GUI_OBJECT_TITLE_BED_GENERICOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BED_VAMPIRE
	{
		get { return GUI_OBJECT_TITLE_BED_VAMPIREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BED_VICTIM
	{
		get { return GUI_OBJECT_TITLE_BED_VICTIMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BED_WEREWOLF_PRETTY
	{
		get { return GUI_OBJECT_TITLE_BED_WEREWOLF_PRETTYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BED_ZOMBIE
	{
		get { return GUI_OBJECT_TITLE_BED_ZOMBIEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_TITLE_BED_ZOMBIE_MUMMY and GUI_OBJECT_TITLE_BED_ZOMBIE are separate lookups. The
	/// longer name does not reach into the shorter key's table.
	/// </summary>
	public static string GUI_OBJECT_TITLE_BED_ZOMBIE_MUMMY
	{
		get { return GUI_OBJECT_TITLE_BED_ZOMBIE_MUMMYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BENCH_BASIC
	{
		get { return GUI_OBJECT_TITLE_BENCH_BASICOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BENCH_FURNITURE
	{
		get { return GUI_OBJECT_TITLE_BENCH_FURNITUREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BLOOD_FOOD_SMOKED
	{
		get { return GUI_OBJECT_TITLE_BLOOD_FOOD_SMOKEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BLOOD_SHOWER
	{
		get { return GUI_OBJECT_TITLE_BLOOD_SHOWEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_TITLE_BODY is separate from the GUI_OBJECT_TITLE_BODY_PART_SPIDER and
	/// GUI_OBJECT_TITLE_BODY_PART_VICTIM keys that follow. Each reads only its own table.
	/// </summary>
	public static string GUI_OBJECT_TITLE_BODY
	{
		get { return GUI_OBJECT_TITLE_BODYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BODY_PART_SPIDER
	{
		get { return GUI_OBJECT_TITLE_BODY_PART_SPIDEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BODY_PART_VICTIM
	{
		get { return GUI_OBJECT_TITLE_BODY_PART_VICTIMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BOOK_CASE
	{
		get { return GUI_OBJECT_TITLE_BOOK_CASEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BRAIN_FOOD_SMOKED
	{
		get { return GUI_OBJECT_TITLE_BRAIN_FOOD_SMOKEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BURLAP_MASK
	{
		get { return GUI_OBJECT_TITLE_BURLAP_MASKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_BUTCHER_TABLE
	{
		get { return GUI_OBJECT_TITLE_BUTCHER_TABLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CAGE_BAT
	{
		get { return GUI_OBJECT_TITLE_CAGE_BATOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CANDLE
	{
		get { return GUI_OBJECT_TITLE_CANDLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CANDLE_SKULLHEAD
	{
		get { return GUI_OBJECT_TITLE_CANDLE_SKULLHEADOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CAT_MUMMY
	{
		get { return GUI_OBJECT_TITLE_CAT_MUMMYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// GUI_OBJECT_TITLE_CEMETARY and GUI_OBJECT_TITLE_CEMETARY_DOOR are independent keys. Their
	/// names are used exactly as they stand, because each must match its table's name.
	/// </summary>
	public static string GUI_OBJECT_TITLE_CEMETARY
	{
		get { return GUI_OBJECT_TITLE_CEMETARYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CEMETARY_DOOR
	{
		get { return GUI_OBJECT_TITLE_CEMETARY_DOOROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CHAINSAW
	{
		get { return GUI_OBJECT_TITLE_CHAINSAWOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CHEMISTRY
	{
		get { return GUI_OBJECT_TITLE_CHEMISTRYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CLOCK
	{
		get { return GUI_OBJECT_TITLE_CLOCKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_COG
	{
		get { return GUI_OBJECT_TITLE_COGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CRATE
	{
		get { return GUI_OBJECT_TITLE_CRATEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The returned value is exactly the table element, with no trimming, case change or
	/// substitution. Any placeholder characters in the stored text reach the caller untouched.
	/// </summary>
	public static string GUI_OBJECT_TITLE_CREEPY_BABBY_PLUSH
	{
		get { return GUI_OBJECT_TITLE_CREEPY_BABBY_PLUSHOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_CURSED_AMULET
	{
		get { return GUI_OBJECT_TITLE_CURSED_AMULETOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DEAD_FROG
	{
		get { return GUI_OBJECT_TITLE_DEAD_FROGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DENTIST_FURNITURE
	{
		get { return GUI_OBJECT_TITLE_DENTIST_FURNITUREOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DETECTOR_ADVANCED
	{
		get { return GUI_OBJECT_TITLE_DETECTOR_ADVANCEDOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DETECTOR_SIMPLE
	{
		get { return GUI_OBJECT_TITLE_DETECTOR_SIMPLEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DISK
	{
		get { return GUI_OBJECT_TITLE_DISKOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The DOOR_ titles form a run of separate keys. Adding another door variant means adding one
	/// more property and table of the same form, with no change to the existing getters.
	/// </summary>
	public static string GUI_OBJECT_TITLE_DOOR_BASIC
	{
		get { return GUI_OBJECT_TITLE_DOOR_BASICOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DOOR_ELECTRIC
	{
		get { return GUI_OBJECT_TITLE_DOOR_ELECTRICOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DOOR_EXIT
	{
		get { return GUI_OBJECT_TITLE_DOOR_EXITOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DOOR_HIDE
	{
		get { return GUI_OBJECT_TITLE_DOOR_HIDEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DOOR_PRIORITY
	{
		get { return GUI_OBJECT_TITLE_DOOR_PRIORITYOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DOOR_VICTIM
	{
		get { return GUI_OBJECT_TITLE_DOOR_VICTIMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_DYNAMITE
	{
		get { return GUI_OBJECT_TITLE_DYNAMITEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_EAR_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_EAR_NECKLACEOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// The ELECTRICITY_ titles, like every property in the class, do nothing when read but index a
	/// table. Reading them changes no state, so they can be read in any order and any number of
	/// times.
	/// </summary>
	public static string GUI_OBJECT_TITLE_ELECTRICITY_ALARM
	{
		get { return GUI_OBJECT_TITLE_ELECTRICITY_ALARMOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_BATTERY_BIG
	{
		get { return GUI_OBJECT_TITLE_ELECTRICITY_BATTERY_BIGOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_BATTERY_SMALL
	{
		get { return GUI_OBJECT_TITLE_ELECTRICITY_BATTERY_SMALLOnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

	/// <summary>
	/// This is the last property in the class. It follows the same rule as all the others: the
	/// shared language index must be a valid position in
	/// GUI_OBJECT_TITLE_ELECTRICITY_EVIL_FINGEROnLanguage whenever it is read.
	/// </summary>
	public static string GUI_OBJECT_TITLE_ELECTRICITY_EVIL_FINGER
	{
		get { return GUI_OBJECT_TITLE_ELECTRICITY_EVIL_FINGEROnLanguage[ LocalizationManager.m_iCurrentLanguageIndexIfOneSource ]; }
	}

}
