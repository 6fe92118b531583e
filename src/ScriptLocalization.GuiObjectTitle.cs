/*
 * Exposes one read-only static string property per GUI object title key, each returning that
 * title's text for the language the I2.Loc LocalizationManager currently marks as active. Every
 * getter takes the same path: it reads the static field
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource and uses it to index a companion
 * collection whose name is the property name plus OnLanguage. Nothing is cached, so a change of
 * that index shows up on the very next read of any property. The only shared state is that index.
 * The getters can be called in any order, but each companion collection must have an entry at
 * every index the manager can report.
 */
using UnityEngine;
using I2.Loc;


public static partial class ScriptLocalization
{

	/// <summary>
	/// Get-only static property with no setter, so an assignment such as
	/// ScriptLocalization.GUI_OBJECT_TITLE_ELECTRICITY_LIGHTNING_ROD = x fails to compile. The
	/// value changes only through the language index or the companion collection. Because the class
	/// is partial, this name must be unique across every partial declaration of ScriptLocalization.
	/// </summary>
	public static string GUI_OBJECT_TITLE_ELECTRICITY_LIGHTNING_ROD
	{
		// Worked trace: with m_iCurrentLanguageIndexIfOneSource at 0, this returns element 0 of
		// GUI_OBJECT_TITLE_ELECTRICITY_LIGHTNING_RODOnLanguage. Once the manager sets the index to
		// 2, the same expression returns element 2, and no other call is needed.
		get { return GUI_OBJECT_TITLE_ELECTRICITY_LIGHTNING_RODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_SWITCH_DETECT_CHARACTER
	{
		// The index is read on every access rather than captured once. A caller that stores this
		// string in a field keeps the old language's text, so UI that should follow a language
		// change has to read the property again.
		get { return GUI_OBJECT_TITLE_ELECTRICITY_SWITCH_DETECT_CHARACTEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_SWITCH_MANUAL
	{
		// The collection name is this property's name with OnLanguage appended. Renaming either
		// side without the other breaks compilation, so renaming a key means changing both.
		get { return GUI_OBJECT_TITLE_ELECTRICITY_SWITCH_MANUALOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_TREADMILL_GENERATOR
	{
		// No bounds check or fallback happens here. If the index is outside the collection,
		// whatever the indexer throws reaches the caller, so every companion collection needs an
		// entry at each index the manager can report.
		get { return GUI_OBJECT_TITLE_ELECTRICITY_TREADMILL_GENERATOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_WIRE
	{
		// If the GUI_OBJECT_TITLE_ELECTRICITY_WIREOnLanguage reference is null, indexing it throws
		// NullReferenceException on this read, and nothing in the getter catches it.
		get { return GUI_OBJECT_TITLE_ELECTRICITY_WIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ELECTRICITY_WOOD_GENERATOR
	{
		get { return GUI_OBJECT_TITLE_ELECTRICITY_WOOD_GENERATOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_EVIL_BOOK
	{
		// The lookup is positional, not by key text. The getter never passes the term name to the
		// manager, so it cannot substitute another language's text; it returns exactly the element
		// stored at that position.
		get { return GUI_OBJECT_TITLE_EVIL_BOOKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_EVILIUM
	{
		get { return GUI_OBJECT_TITLE_EVILIUMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_EYES_CROWN
	{
		// The returned string is passed through untouched, with no formatting, trimming or
		// parameter substitution, so any placeholders in the stored text reach the caller as
		// written.
		get { return GUI_OBJECT_TITLE_EYES_CROWNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FENCING_HELMET
	{
		get { return GUI_OBJECT_TITLE_FENCING_HELMETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FIRE_HYDRANT
	{
		get { return GUI_OBJECT_TITLE_FIRE_HYDRANTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_2
	{
		// GUI_OBJECT_TITLE_FLOOR_CARPET and GUI_OBJECT_TITLE_FLOOR_CARPET_2 have no link in code.
		// Each reads its own collection, so a translation added to one does not appear in the
		// other.
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_BROWN
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_BROWNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_GREEN
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_GREENOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_PATTERN_BLACK
	{
		// Example with the index at 1: this property and
		// GUI_OBJECT_TITLE_FLOOR_CARPET_PATTERN_PINK both return element 1 of their own
		// collections. Every getter shares the single manager index, and that shared index is what
		// switches all titles together.
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_PATTERN_BLACKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_PATTERN_PINK
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_PATTERN_PINKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_PURPLE
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_PURPLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CARPET_YELLOW
	{
		get { return GUI_OBJECT_TITLE_FLOOR_CARPET_YELLOWOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_CHECKED_BOARD
	{
		// Members are static on a static class, so there is no instance to construct or set up
		// before reading. Access is always written as
		// ScriptLocalization.GUI_OBJECT_TITLE_FLOOR_CHECKED_BOARD.
		get { return GUI_OBJECT_TITLE_FLOOR_CHECKED_BOARDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_HEXAGON
	{
		get { return GUI_OBJECT_TITLE_FLOOR_HEXAGONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_STICKS
	{
		get { return GUI_OBJECT_TITLE_FLOOR_STICKSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_STONE
	{
		// The properties keep no state between calls and do not depend on each other. They can be
		// read in any order, or repeatedly, without changing anything on the manager.
		get { return GUI_OBJECT_TITLE_FLOOR_STONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_WOOD
	{
		get { return GUI_OBJECT_TITLE_FLOOR_WOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_WOOD_DARK
	{
		get { return GUI_OBJECT_TITLE_FLOOR_WOOD_DARKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOOR_WOOD_LIGHT
	{
		get { return GUI_OBJECT_TITLE_FLOOR_WOOD_LIGHTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOWER
	{
		// The members run in alphabetical order of their keys. That order only helps in finding a
		// key and has no effect on behaviour.
		get { return GUI_OBJECT_TITLE_FLOWEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOWER_SPIKE
	{
		get { return GUI_OBJECT_TITLE_FLOWER_SPIKEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FLOWER_TONG
	{
		get { return GUI_OBJECT_TITLE_FLOWER_TONGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_BLOOD
	{
		get { return GUI_OBJECT_TITLE_FOOD_BLOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_BONE
	{
		get { return GUI_OBJECT_TITLE_FOOD_BONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_BRAIN
	{
		get { return GUI_OBJECT_TITLE_FOOD_BRAINOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_COOKED_BLOOD
	{
		// Raw and cooked variants, such as GUI_OBJECT_TITLE_FOOD_BLOOD and
		// GUI_OBJECT_TITLE_FOOD_COOKED_BLOOD, are separate keys; nothing here derives one title
		// from the other.
		get { return GUI_OBJECT_TITLE_FOOD_COOKED_BLOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_COOKED_BRAIN
	{
		get { return GUI_OBJECT_TITLE_FOOD_COOKED_BRAINOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_COOKED_FLESH
	{
		get { return GUI_OBJECT_TITLE_FOOD_COOKED_FLESHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_FLESH
	{
		get { return GUI_OBJECT_TITLE_FOOD_FLESHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_FLESH_SMOKE
	{
		// Example: with the index at 3, GUI_OBJECT_TITLE_FOOD_FLESH and
		// GUI_OBJECT_TITLE_FOOD_FLESH_SMOKE read element 3 of two different collections. Their
		// texts are in the same language only if both collections use the same language order.
		get { return GUI_OBJECT_TITLE_FOOD_FLESH_SMOKEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOD_MEATBALL
	{
		get { return GUI_OBJECT_TITLE_FOOD_MEATBALLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOT_FINGER_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_FOOT_FINGER_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOOTBALL_HELMET
	{
		get { return GUI_OBJECT_TITLE_FOOTBALL_HELMETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOUNDRY
	{
		// The index is a plain static field read, not a method call. Each access costs one field
		// load plus one indexer call, with no string lookup.
		get { return GUI_OBJECT_TITLE_FOUNDRYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOUNTAIN_GOLD
	{
		get { return GUI_OBJECT_TITLE_FOUNTAIN_GOLDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FOUNTAIN_STONE
	{
		get { return GUI_OBJECT_TITLE_FOUNTAIN_STONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FRIDGE
	{
		get { return GUI_OBJECT_TITLE_FRIDGEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_FUNERAL_URN
	{
		// Adding a title means copying this shape: a new get-only property, plus a companion
		// collection named with the OnLanguage suffix that holds one entry per language position
		// the manager uses.
		get { return GUI_OBJECT_TITLE_FUNERAL_URNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GAZ_MASK
	{
		get { return GUI_OBJECT_TITLE_GAZ_MASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GLASSES
	{
		get { return GUI_OBJECT_TITLE_GLASSESOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GOLD
	{
		get { return GUI_OBJECT_TITLE_GOLDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GOLD_NUGGET
	{
		get { return GUI_OBJECT_TITLE_GOLD_NUGGETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GOLF_CLUB
	{
		get { return GUI_OBJECT_TITLE_GOLF_CLUBOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GRASS
	{
		get { return GUI_OBJECT_TITLE_GRASSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_GUN
	{
		// The manager is written with its fully qualified name I2.Loc.LocalizationManager. This
		// resolves to the same type the using I2.Loc directive brings in, so dropping the prefix
		// would not change behaviour.
		get { return GUI_OBJECT_TITLE_GUNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HAMMER
	{
		get { return GUI_OBJECT_TITLE_HAMMEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HAND_FINGER_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_HAND_FINGER_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HANGMAN_NOOSE_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_HANGMAN_NOOSE_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HEAD
	{
		// Reading this property before the manager has set the index gives the element at whatever
		// the field holds at that moment. The getter calls no setup method on the manager; it only
		// reads the field.
		get { return GUI_OBJECT_TITLE_HEADOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HEAD_PART_SPIDER
	{
		get { return GUI_OBJECT_TITLE_HEAD_PART_SPIDEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HEAD_PART_VICTIM
	{
		get { return GUI_OBJECT_TITLE_HEAD_PART_VICTIMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HEAD_UMBRELLA_VAMPIRE
	{
		get { return GUI_OBJECT_TITLE_HEAD_UMBRELLA_VAMPIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HEALING
	{
		// Every getter repeats one expression. A change to how the language is chosen, such as
		// reading a different index field, must be applied to each property alike, or titles will
		// come back in different languages.
		get { return GUI_OBJECT_TITLE_HEALINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HOCKEY_HELMET
	{
		get { return GUI_OBJECT_TITLE_HOCKEY_HELMETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_HUMAN_HAND_MUMMY
	{
		get { return GUI_OBJECT_TITLE_HUMAN_HAND_MUMMYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_ICE_PICK
	{
		get { return GUI_OBJECT_TITLE_ICE_PICKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_INTESTINE_NACKLACE
	{
		// The key is used exactly as spelled. The property and its collection must carry the same
		// spelling, since only that pairing links them.
		get { return GUI_OBJECT_TITLE_INTESTINE_NACKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_INVOCATION
	{
		get { return GUI_OBJECT_TITLE_INVOCATIONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_JACUZZI
	{
		get { return GUI_OBJECT_TITLE_JACUZZIOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_JAMMER_SIMPLE
	{
		get { return GUI_OBJECT_TITLE_JAMMER_SIMPLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_KITCHEN
	{
		// Example: if GUI_OBJECT_TITLE_KITCHENOnLanguage holds four elements at positions 0 to 3
		// and the manager reports 4, this read fails at the indexer. Titles whose collections hold
		// a fifth element still succeed.
		get { return GUI_OBJECT_TITLE_KITCHENOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_KNIFE
	{
		get { return GUI_OBJECT_TITLE_KNIFEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_KNIFE_HAND
	{
		get { return GUI_OBJECT_TITLE_KNIFE_HANDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_LAMP
	{
		get { return GUI_OBJECT_TITLE_LAMPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_LASER
	{
		// No locking surrounds the index read; the value used is simply the field's contents at
		// the moment of access.
		get { return GUI_OBJECT_TITLE_LASEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_LETTER_BOX
	{
		get { return GUI_OBJECT_TITLE_LETTER_BOXOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_LIGHTING_BALL
	{
		get { return GUI_OBJECT_TITLE_LIGHTING_BALLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_LUCKY_CHARM_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_LUCKY_CHARM_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MACE
	{
		get { return GUI_OBJECT_TITLE_MACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MACHETE
	{
		get { return GUI_OBJECT_TITLE_MACHETEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MARCHAND_FOOD
	{
		get { return GUI_OBJECT_TITLE_MARCHAND_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MARCHAND_ITEM
	{
		// A key whose OnLanguage collection does not exist stops the whole class from compiling,
		// not just this property, since all of these members belong to one type.
		get { return GUI_OBJECT_TITLE_MARCHAND_ITEMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MARCHAND_MONSTER
	{
		get { return GUI_OBJECT_TITLE_MARCHAND_MONSTEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MASK_IN_LEATHER
	{
		get { return GUI_OBJECT_TITLE_MASK_IN_LEATHEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MASK_MOUSTACHE
	{
		get { return GUI_OBJECT_TITLE_MASK_MOUSTACHEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MEDIEVAL_AXE
	{
		get { return GUI_OBJECT_TITLE_MEDIEVAL_AXEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MEDIEVAL_SHIELD
	{
		get { return GUI_OBJECT_TITLE_MEDIEVAL_SHIELDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_METAL
	{
		get { return GUI_OBJECT_TITLE_METALOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_METAL_PLATE
	{
		get { return GUI_OBJECT_TITLE_METAL_PLATEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_METEORITE_NECKLACE
	{
		get { return GUI_OBJECT_TITLE_METEORITE_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_DOTTIE
	{
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_DOTTIEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_DOTTIE_FOOD
	{
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_DOTTIE_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULE
	{
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULE_FOOD
	{
		// Each food variant and its base, such as GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULE and
		// GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULE_FOOD, needs its own entry per language. Leaving
		// one collection short makes only that property fail for the absent index.
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_TESTIBOULE_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_VIOLET
	{
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_VIOLETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSH_ROOM_VIOLET_FOOD
	{
		get { return GUI_OBJECT_TITLE_MUSH_ROOM_VIOLET_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_MUSHROOM
	{
		get { return GUI_OBJECT_TITLE_MUSHROOMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NAILER
	{
		get { return GUI_OBJECT_TITLE_NAILEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NECRONOMICON_BOOK
	{
		get { return GUI_OBJECT_TITLE_NECRONOMICON_BOOKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NEWS_PAPER
	{
		get { return GUI_OBJECT_TITLE_NEWS_PAPEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NEWS_PAPER_BANKER
	{
		// Strings are immutable in C#, so callers cannot alter the stored title through the value
		// this returns.
		get { return GUI_OBJECT_TITLE_NEWS_PAPER_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NEWS_PAPER_GEEK
	{
		get { return GUI_OBJECT_TITLE_NEWS_PAPER_GEEKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_NEWS_PAPER_JOK
	{
		get { return GUI_OBJECT_TITLE_NEWS_PAPER_JOKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PAPER_DESK
	{
		get { return GUI_OBJECT_TITLE_PAPER_DESKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PHONE
	{
		get { return GUI_OBJECT_TITLE_PHONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PIRHANA_FOSSIL
	{
		get { return GUI_OBJECT_TITLE_PIRHANA_FOSSILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PLANK_WOOD_EVIL
	{
		get { return GUI_OBJECT_TITLE_PLANK_WOOD_EVILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PLANK_WOOD_NORMAL
	{
		get { return GUI_OBJECT_TITLE_PLANK_WOOD_NORMALOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_PLATE_MOVE
	{
		// Example: a label refreshed every frame from this property shows the new language on the
		// first frame after the index moves, since nothing in between holds the old value.
		get { return GUI_OBJECT_TITLE_PLATE_MOVEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POLAROID
	{
		get { return GUI_OBJECT_TITLE_POLAROIDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POLICEMAN_HELMET
	{
		get { return GUI_OBJECT_TITLE_POLICEMAN_HELMETOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POLICEMAN_SHIELD
	{
		get { return GUI_OBJECT_TITLE_POLICEMAN_SHIELDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_DEXTERITY
	{
		get { return GUI_OBJECT_TITLE_POTION_DEXTERITYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_IMMUNE_HEAL_1
	{
		get { return GUI_OBJECT_TITLE_POTION_IMMUNE_HEAL_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_IMMUNE_HEAL_2
	{
		// The _1 and _2 suffixed keys are distinct terms with distinct collections; the number is
		// part of the name, not an index into one collection.
		get { return GUI_OBJECT_TITLE_POTION_IMMUNE_HEAL_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_MIND
	{
		get { return GUI_OBJECT_TITLE_POTION_MINDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_STAMINA
	{
		get { return GUI_OBJECT_TITLE_POTION_STAMINAOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}

	public static string GUI_OBJECT_TITLE_POTION_STOP_BLEED
	{
		// A new title placed after this one should keep the alphabetical ordering used above and
		// the same single-expression getter.
		get { return GUI_OBJECT_TITLE_POTION_STOP_BLEEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}


}
