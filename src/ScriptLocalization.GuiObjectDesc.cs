/*
 * Exposes one read-only static string property per object description key under the
 * GUI_OBJECT_DESC_ prefix. Each getter takes the index
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource from the I2.Loc namespace. It returns the
 * element at that position in the static string array named after the property with OnLanguage
 * added. The properties share no state besides that one index and their arrays, and they need no
 * call order of their own. The index and the arrays only have to be in place before the first
 * read.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
	/// <summary>
	/// There is no setter, so the text for this key can change only through its backing array or
	/// through the shared index. With the index at 0 this yields
	/// GUI_OBJECT_DESC_FOOD_BRAINOnLanguage[0]; at 3 it yields element [3].
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOD_BRAIN {
		get {
			// The index is read again on every get rather than captured once. If
			// m_iCurrentLanguageIndexIfOneSource changes between two reads, the second read
			// returns a different slot of the same array.
			return GUI_OBJECT_DESC_FOOD_BRAINOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This is the same lookup as the property above, but on its own array. One shared value
	/// indexes both arrays, so a slot number that works for one works for the other only if both
	/// arrays reach that length.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOD_COOKED_BLOOD {
		get {
			return GUI_OBJECT_DESC_FOOD_COOKED_BLOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FOOD_COOKED_BRAIN {
		get {
			return GUI_OBJECT_DESC_FOOD_COOKED_BRAINOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Element access on a string array returns whatever reference is stored. A null slot therefore
	/// comes back as null here rather than throwing, and callers that display the result must
	/// handle that case.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOD_COOKED_FLESH {
		get {
			return GUI_OBJECT_DESC_FOOD_COOKED_FLESHOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FOOD_FLESH {
		get {
			return GUI_OBJECT_DESC_FOOD_FLESHOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// If the shared index is negative, or equals or exceeds
	/// GUI_OBJECT_DESC_FOOD_FLESH_SMOKEOnLanguage.Length, the indexer throws
	/// IndexOutOfRangeException. For a three-entry array, only 0, 1 and 2 succeed.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOD_FLESH_SMOKE {
		get {
			return GUI_OBJECT_DESC_FOOD_FLESH_SMOKEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// No fallback is applied here. An index past the end is not clamped or mapped to a default
	/// slot, so the exception from the array access reaches the caller unchanged.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOD_MEATBALL {
		get {
			return GUI_OBJECT_DESC_FOOD_MEATBALLOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// If the backing array reference is itself null when this getter runs, the element access
	/// throws NullReferenceException before any bounds check takes place.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOOT_FINGER_NECKLACE {
		get {
			return GUI_OBJECT_DESC_FOOT_FINGER_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FOOTBALL_HELMET {
		get {
			return GUI_OBJECT_DESC_FOOTBALL_HELMETOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Each property reads static data only, so it needs no instance. Reading it before its array
	/// and the index are set up ends in the null or out-of-range failures the array access
	/// produces.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOUNDRY {
		get {
			return GUI_OBJECT_DESC_FOUNDRYOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FOUNTAIN_GOLD {
		get {
			return GUI_OBJECT_DESC_FOUNTAIN_GOLDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This is paired with the gold variant above. Both read their own arrays with the same index,
	/// so changing the index changes both texts together on their next reads.
	/// </summary>
	public static string GUI_OBJECT_DESC_FOUNTAIN_STONE {
		get {
			return GUI_OBJECT_DESC_FOUNTAIN_STONEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FRIDGE {
		get {
			return GUI_OBJECT_DESC_FRIDGEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_FUNERAL_URN {
		get {
			return GUI_OBJECT_DESC_FUNERAL_URNOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The key GUI_OBJECT_DESC_GAZ_MASK is used as it stands. Renaming the property would break any
	/// caller that refers to it by this exact identifier.
	/// </summary>
	public static string GUI_OBJECT_DESC_GAZ_MASK {
		get {
			return GUI_OBJECT_DESC_GAZ_MASKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_GLASSES {
		get {
			return GUI_OBJECT_DESC_GLASSESOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_GOLD and GUI_OBJECT_DESC_GOLD_NUGGET below are separate keys with separate
	/// arrays, and the shared prefix creates no link between their values.
	/// </summary>
	public static string GUI_OBJECT_DESC_GOLD {
		get {
			return GUI_OBJECT_DESC_GOLDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_GOLD_NUGGET {
		get {
			return GUI_OBJECT_DESC_GOLD_NUGGETOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_GOLF_CLUB {
		get {
			return GUI_OBJECT_DESC_GOLF_CLUBOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Reading this property is a single array element load, and the stored string reference is
	/// returned directly.
	/// </summary>
	public static string GUI_OBJECT_DESC_GRASS {
		get {
			return GUI_OBJECT_DESC_GRASSOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_GUN {
		get {
			return GUI_OBJECT_DESC_GUNOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_HAMMER {
		get {
			return GUI_OBJECT_DESC_HAMMEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Like the foot variant earlier, this key has its own array. Raising the highest index in use
	/// means growing every such array so that the new index stays in range for each property.
	/// </summary>
	public static string GUI_OBJECT_DESC_HAND_FINGER_NECKLACE {
		get {
			return GUI_OBJECT_DESC_HAND_FINGER_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_HANGMAN_NOOSE_NECKLACE {
		get {
			return GUI_OBJECT_DESC_HANGMAN_NOOSE_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_HEAD_PART_SPIDER {
		get {
			return GUI_OBJECT_DESC_HEAD_PART_SPIDEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Worked case: if GUI_OBJECT_DESC_HEAD_UMBRELLA_VAMPIREOnLanguage holds four entries and the
	/// index is 4, this getter throws. With the index at 3 it returns the last entry.
	/// </summary>
	public static string GUI_OBJECT_DESC_HEAD_UMBRELLA_VAMPIRE {
		get {
			return GUI_OBJECT_DESC_HEAD_UMBRELLA_VAMPIREOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_HEALING {
		get {
			return GUI_OBJECT_DESC_HEALINGOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_HOCKEY_HELMET {
		get {
			return GUI_OBJECT_DESC_HOCKEY_HELMETOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The getter does no trimming, formatting or placeholder substitution. It returns the text
	/// exactly as it sits in the array slot.
	/// </summary>
	public static string GUI_OBJECT_DESC_HUMAN_HAND_MUMMY {
		get {
			return GUI_OBJECT_DESC_HUMAN_HAND_MUMMYOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_ICE_PICK {
		get {
			return GUI_OBJECT_DESC_ICE_PICKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_INTESTINE_NACKLACE {
		get {
			return GUI_OBJECT_DESC_INTESTINE_NACKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The array field is loaded first, then the static index, then the element. An exception here
	/// therefore points to a null array or a bad index.
	/// </summary>
	public static string GUI_OBJECT_DESC_INVOCATION {
		get {
			return GUI_OBJECT_DESC_INVOCATIONOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_JACUZZI {
		get {
			return GUI_OBJECT_DESC_JACUZZIOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_JAMMER_SIMPLE {
		get {
			return GUI_OBJECT_DESC_JAMMER_SIMPLEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The class is static, so these getters cannot be overridden per instance. Code that needs
	/// different text must change the array contents or the shared index.
	/// </summary>
	public static string GUI_OBJECT_DESC_KITCHEN {
		get {
			return GUI_OBJECT_DESC_KITCHENOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_KNIFE {
		get {
			return GUI_OBJECT_DESC_KNIFEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_KNIFE_HAND {
		get {
			return GUI_OBJECT_DESC_KNIFE_HANDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Two reads of this property return the same reference only if neither the index nor this
	/// array's slot changed in between.
	/// </summary>
	public static string GUI_OBJECT_DESC_LAMP {
		get {
			return GUI_OBJECT_DESC_LAMPOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_LASER {
		get {
			return GUI_OBJECT_DESC_LASEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_LETTER_BOX {
		get {
			return GUI_OBJECT_DESC_LETTER_BOXOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_LIGHTING_BALL {
		get {
			return GUI_OBJECT_DESC_LIGHTING_BALLOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The index is not validated here. Whatever sets it must keep it below the length of every
	/// OnLanguage array these properties read, this one included.
	/// </summary>
	public static string GUI_OBJECT_DESC_LUCKY_CHARM_NECKLACE {
		get {
			return GUI_OBJECT_DESC_LUCKY_CHARM_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MACE {
		get {
			return GUI_OBJECT_DESC_MACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MACHETE {
		get {
			return GUI_OBJECT_DESC_MACHETEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MARCHAND_FOOD {
		get {
			return GUI_OBJECT_DESC_MARCHAND_FOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_MARCHAND_FOOD, _ITEM and _MONSTER each map to a distinct array, so replacing
	/// one array's contents affects only the matching property.
	/// </summary>
	public static string GUI_OBJECT_DESC_MARCHAND_ITEM {
		get {
			return GUI_OBJECT_DESC_MARCHAND_ITEMOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MARCHAND_MONSTER {
		get {
			return GUI_OBJECT_DESC_MARCHAND_MONSTEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MASK_IN_LEATHER {
		get {
			return GUI_OBJECT_DESC_MASK_IN_LEATHEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MASK_MOUSTACHE {
		get {
			return GUI_OBJECT_DESC_MASK_MOUSTACHEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Worked case: with the index at 1, this returns GUI_OBJECT_DESC_MEDIEVAL_AXEOnLanguage[1],
	/// and the shield property below returns element [1] of its own array.
	/// </summary>
	public static string GUI_OBJECT_DESC_MEDIEVAL_AXE {
		get {
			return GUI_OBJECT_DESC_MEDIEVAL_AXEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MEDIEVAL_SHIELD {
		get {
			return GUI_OBJECT_DESC_MEDIEVAL_SHIELDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_METAL {
		get {
			return GUI_OBJECT_DESC_METALOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_METAL_PLATE {
		get {
			return GUI_OBJECT_DESC_METAL_PLATEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_METEORITE_NECKLACE {
		get {
			return GUI_OBJECT_DESC_METEORITE_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This key and its _FOOD variant below are read the same way. Neither getter falls back to the
	/// other when its own slot is null.
	/// </summary>
	public static string GUI_OBJECT_DESC_MUSH_ROOM_DOTTIE {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_DOTTIEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MUSH_ROOM_DOTTIE_FOOD {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_DOTTIE_FOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MUSH_ROOM_TESTIBOULE_FOOD {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_TESTIBOULE_FOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This identifier ends in TESTIBOULEL, while the _FOOD key above ends in TESTIBOULE. Each
	/// reads the array whose name matches it exactly.
	/// </summary>
	public static string GUI_OBJECT_DESC_MUSH_ROOM_TESTIBOULEL {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_TESTIBOULELOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MUSH_ROOM_VIOLET {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_VIOLETOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MUSH_ROOM_VIOLET_FOOD {
		get {
			return GUI_OBJECT_DESC_MUSH_ROOM_VIOLET_FOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_MUSHROOM {
		get {
			return GUI_OBJECT_DESC_MUSHROOMOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_NAILER {
		get {
			return GUI_OBJECT_DESC_NAILEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Nothing in the getter catches exceptions, so any failure of the element access propagates to
	/// the caller unchanged.
	/// </summary>
	public static string GUI_OBJECT_DESC_NECRONOMICON_BOOK {
		get {
			return GUI_OBJECT_DESC_NECRONOMICON_BOOKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_NEWS_PAPER {
		get {
			return GUI_OBJECT_DESC_NEWS_PAPEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_NEWS_PAPER_BANKER {
		get {
			return GUI_OBJECT_DESC_NEWS_PAPER_BANKEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_NEWS_PAPER_GEEK {
		get {
			return GUI_OBJECT_DESC_NEWS_PAPER_GEEKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The four NEWS_PAPER keys differ only by suffix. Each suffix selects its own array, and all
	/// four index it with the same value.
	/// </summary>
	public static string GUI_OBJECT_DESC_NEWS_PAPER_JOK {
		get {
			return GUI_OBJECT_DESC_NEWS_PAPER_JOKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PAPER_DESK {
		get {
			return GUI_OBJECT_DESC_PAPER_DESKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PHONE {
		get {
			return GUI_OBJECT_DESC_PHONEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PIRHANA_FOSSIL {
		get {
			return GUI_OBJECT_DESC_PIRHANA_FOSSILOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PLANK_WOOD_EVIL {
		get {
			return GUI_OBJECT_DESC_PLANK_WOOD_EVILOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PLANK_WOOD_NORMAL {
		get {
			return GUI_OBJECT_DESC_PLANK_WOOD_NORMALOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PLATE_MOVE {
		get {
			return GUI_OBJECT_DESC_PLATE_MOVEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Reading this property changes neither the array nor the index, so it can be read any number
	/// of times and in any order.
	/// </summary>
	public static string GUI_OBJECT_DESC_POLAROID {
		get {
			return GUI_OBJECT_DESC_POLAROIDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POLICEMAN_HELMET {
		get {
			return GUI_OBJECT_DESC_POLICEMAN_HELMETOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POLICEMAN_SHIELD {
		get {
			return GUI_OBJECT_DESC_POLICEMAN_SHIELDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_DEXTERITY {
		get {
			return GUI_OBJECT_DESC_POTION_DEXTERITYOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The _1 and _2 keys are separate arrays read with one index. The digit in the name plays no
	/// part in the lookup.
	/// </summary>
	public static string GUI_OBJECT_DESC_POTION_IMMUNE_HEAL_1 {
		get {
			return GUI_OBJECT_DESC_POTION_IMMUNE_HEAL_1OnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_IMMUNE_HEAL_2 {
		get {
			return GUI_OBJECT_DESC_POTION_IMMUNE_HEAL_2OnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_MIND {
		get {
			return GUI_OBJECT_DESC_POTION_MINDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_STAMINA {
		get {
			return GUI_OBJECT_DESC_POTION_STAMINAOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// An empty-string slot is returned as an empty string and is not treated as missing.
	/// </summary>
	public static string GUI_OBJECT_DESC_POTION_STOP_BLEED {
		get {
			return GUI_OBJECT_DESC_POTION_STOP_BLEEDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_STOP_FIRE {
		get {
			return GUI_OBJECT_DESC_POTION_STOP_FIREOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_STOP_POISON {
		get {
			return GUI_OBJECT_DESC_POTION_STOP_POISONOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_STRENGH {
		get {
			return GUI_OBJECT_DESC_POTION_STRENGHOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_POTION_WALKING_SPEED {
		get {
			return GUI_OBJECT_DESC_POTION_WALKING_SPEEDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_PRESS and GUI_OBJECT_DESC_PRESS_DESK below are distinct keys, and each
	/// property names its array by the full identifier.
	/// </summary>
	public static string GUI_OBJECT_DESC_PRESS {
		get {
			return GUI_OBJECT_DESC_PRESSOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PRESS_DESK {
		get {
			return GUI_OBJECT_DESC_PRESS_DESKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PROCESSOR {
		get {
			return GUI_OBJECT_DESC_PROCESSOROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_PUZZLE_BOX {
		get {
			return GUI_OBJECT_DESC_PUZZLE_BOXOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Valid slots run from 0 to Length - 1. So if the index is 2 and
	/// GUI_OBJECT_DESC_RESEARCH_BENCH_ADVANCEDOnLanguage has length 2, the access throws
	/// IndexOutOfRangeException.
	/// </summary>
	public static string GUI_OBJECT_DESC_RESEARCH_BENCH_ADVANCED {
		get {
			return GUI_OBJECT_DESC_RESEARCH_BENCH_ADVANCEDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_RESEARCH_BENCH_BASIC {
		get {
			return GUI_OBJECT_DESC_RESEARCH_BENCH_BASICOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_RESEARCH_POINT_ADVANCED {
		get {
			return GUI_OBJECT_DESC_RESEARCH_POINT_ADVANCEDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_RESEARCH_POINT_BASIC {
		get {
			return GUI_OBJECT_DESC_RESEARCH_POINT_BASICOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The getter takes no lock and reads the index once per call. A concurrent change to
	/// m_iCurrentLanguageIndexIfOneSource affects this call only if it lands before that read.
	/// </summary>
	public static string GUI_OBJECT_DESC_RIFLE {
		get {
			return GUI_OBJECT_DESC_RIFLEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_ROAD {
		get {
			return GUI_OBJECT_DESC_ROADOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_ROCK {
		get {
			return GUI_OBJECT_DESC_ROCKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_ROTATING_VIRGIN {
		get {
			return GUI_OBJECT_DESC_ROTATING_VIRGINOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_SCARECORW_HEAD_NECKLACE is used as it stands. Its array name must match it
	/// letter for letter, with OnLanguage added, for the class to compile.
	/// </summary>
	public static string GUI_OBJECT_DESC_SCARECORW_HEAD_NECKLACE {
		get {
			return GUI_OBJECT_DESC_SCARECORW_HEAD_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SHOTGUN {
		get {
			return GUI_OBJECT_DESC_SHOTGUNOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SHRUNKED_HEAD_NECKLACE {
		get {
			return GUI_OBJECT_DESC_SHRUNKED_HEAD_NECKLACEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SKELETON_CHAIR {
		get {
			return GUI_OBJECT_DESC_SKELETON_CHAIROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SKELETON_LAMP {
		get {
			return GUI_OBJECT_DESC_SKELETON_LAMPOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SKELETON_TABLE {
		get {
			return GUI_OBJECT_DESC_SKELETON_TABLEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Each call costs one bounds-checked array load and allocates nothing, since the stored
	/// reference is handed back.
	/// </summary>
	public static string GUI_OBJECT_DESC_SMOKER {
		get {
			return GUI_OBJECT_DESC_SMOKEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SPAM {
		get {
			return GUI_OBJECT_DESC_SPAMOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SPAM_COMPUTER {
		get {
			return GUI_OBJECT_DESC_SPAM_COMPUTEROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SPIDER_ATTRACTOR {
		get {
			return GUI_OBJECT_DESC_SPIDER_ATTRACTOROnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SPIDER_NEST {
		get {
			return GUI_OBJECT_DESC_SPIDER_NESTOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The SPIDER keys in this region share only the index. One slot number selects the same
	/// position in each of their separate arrays.
	/// </summary>
	public static string GUI_OBJECT_DESC_SPIDER_POISON {
		get {
			return GUI_OBJECT_DESC_SPIDER_POISONOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_SPIDER_THREAD {
		get {
			return GUI_OBJECT_DESC_SPIDER_THREADOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STATUE_MOBILE {
		get {
			return GUI_OBJECT_DESC_STATUE_MOBILEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STONE {
		get {
			return GUI_OBJECT_DESC_STONEOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STONE_BRICK {
		get {
			return GUI_OBJECT_DESC_STONE_BRICKOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_STORAGE_CHEST_GOLD and GUI_OBJECT_DESC_STORAGE_GOLD are separate keys with
	/// separate arrays, and reading one does not touch the other.
	/// </summary>
	public static string GUI_OBJECT_DESC_STORAGE_CHEST_GOLD {
		get {
			return GUI_OBJECT_DESC_STORAGE_CHEST_GOLDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STORAGE_FOOD {
		get {
			return GUI_OBJECT_DESC_STORAGE_FOODOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STORAGE_GENERIC {
		get {
			return GUI_OBJECT_DESC_STORAGE_GENERICOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_DESC_STORAGE_GOLD {
		get {
			return GUI_OBJECT_DESC_STORAGE_GOLDOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_DESC_STORAGE_ITEMS follows the same single-lookup shape. Adding a key means
	/// adding both a property like this and a string array named with the OnLanguage suffix.
	/// </summary>
	public static string GUI_OBJECT_DESC_STORAGE_ITEMS {
		get {
			return GUI_OBJECT_DESC_STORAGE_ITEMSOnLanguage [LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}
}
