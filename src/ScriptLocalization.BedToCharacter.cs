/*
 * Returns the active language's text for each key in a fixed list, through read-only static
 * properties. Every getter indexes its own collection, whose name is the property's name with
 * OnLanguage appended, using LocalizationManager.m_iCurrentLanguageIndexIfOneSource from I2.Loc.
 * That index is read on every access and shared by all properties, so changing it moves every
 * property to the new language at once. The only ordering rule is that each collection must hold
 * an entry at the current index before its property is first read.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
	/// <summary>
	/// Nothing is cached between reads. A caller that keeps the returned string still holds the old
	/// language's text after a switch, and must read the property again to get the new one.
	/// </summary>
	public static string BED_INCREASE_POISON_RESIST
	{
		// Worked example: with m_iCurrentLanguageIndexIfOneSource at 2, this returns
		// BED_INCREASE_POISON_RESISTOnLanguage[2], the third entry; at 0 it returns the first. The
		// getter never offsets or clamps the index.
		get{ return BED_INCREASE_POISON_RESISTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Only a getter is declared, so callers cannot assign text through this property. Its result
	/// changes only when the stored entry or the language index changes.
	/// </summary>
	public static string BED_REDUCE_SLEEP
	{
		// The getter makes no null or empty check, so whatever sits at the current index, null or
		// an empty string included, reaches the caller unchanged.
		get{ return BED_REDUCE_SLEEPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string BLEED
	{
		// The getter names its collection directly, so renaming the property changes only the name
		// callers use, and the text still comes from BLEEDOnLanguage.
		get{ return BLEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string BLESS
	{
		// The getter refers to BLESSOnLanguage by that exact name, so renaming the collection's
		// declaration without editing this line stops compilation.
		get{ return BLESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// BUILD_ON_FLOOR and BUILD_ON_GROUND read separate collections and neither getter consults the
	/// other, so an empty entry in one is never filled from its neighbour.
	/// </summary>
	public static string BUILD_ON_FLOOR
	{
		get{ return BUILD_ON_FLOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string BUILD_ON_GROUND
	{
		get{ return BUILD_ON_GROUNDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string BURNED
	{
		// Each getter is a single expression with no side effects of its own. Reading the same
		// property twice, with no change to the index or the collection in between, returns the
		// same entry both times.
		get{ return BURNEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Adding a key like this one takes two matching pieces: a property of this shape, and a
	/// collection named with the OnLanguage suffix that has an entry at every value the language
	/// index can take.
	/// </summary>
	public static string CANCEL_CONSTRUCTION
	{
		get{ return CANCEL_CONSTRUCTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The spelling CARACTERISTIC is used as it stands in both names. Callers must write it exactly
	/// this way, since no alias with another spelling is declared in this class.
	/// </summary>
	public static string CARACTERISTIC_FOOD_QUANTITY
	{
		get{ return CARACTERISTIC_FOOD_QUANTITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CARACTERISTIC_LIFE
	{
		get{ return CARACTERISTIC_LIFEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CARACTERISTIC_MAX_TASK
	{
		get{ return CARACTERISTIC_MAX_TASKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CARACTERISTIC_STAMINA
	{
		get{ return CARACTERISTIC_STAMINAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CARACTERISTIC_STAMINA_INCREASE shares a prefix with CARACTERISTIC_STAMINA but is a separate
	/// key, and its text is never built from the shorter key's text.
	/// </summary>
	public static string CARACTERISTIC_STAMINA_INCREASE
	{
		get{ return CARACTERISTIC_STAMINA_INCREASEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CARACTERISTIC_TASK_GOOD_AT
	{
		get{ return CARACTERISTIC_TASK_GOOD_ATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CARACTERISTIC_WALKING_SPEED
	{
		get{ return CARACTERISTIC_WALKING_SPEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The two cemetery titles are independent. Choosing between the normal and the revive title is
	/// up to the caller, since neither getter takes an argument.
	/// </summary>
	public static string CEMETARY_NORMAL_TITLE
	{
		get{ return CEMETARY_NORMAL_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CEMETARY_REVIVE_TITLE
	{
		get{ return CEMETARY_REVIVE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The number at the end of CHARACTER_BANKER_1 through CHARACTER_BANKER_5 is part of the key,
	/// not an index. CHARACTER_BANKER_3 reads its own collection at the language index, never entry
	/// 3 of some shared collection.
	/// </summary>
	public static string CHARACTER_BANKER_1
	{
		get{ return CHARACTER_BANKER_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_BANKER_2
	{
		get{ return CHARACTER_BANKER_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_BANKER_3
	{
		get{ return CHARACTER_BANKER_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_BANKER_4
	{
		get{ return CHARACTER_BANKER_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_BANKER_5
	{
		get{ return CHARACTER_BANKER_5OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DENTISTE_1 through _7 are seven separate properties, and nothing in this class
	/// selects among them by number. A caller picking one by number has to map that number to the
	/// property itself.
	/// </summary>
	public static string CHARACTER_DENTISTE_1
	{
		get{ return CHARACTER_DENTISTE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_2
	{
		get{ return CHARACTER_DENTISTE_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_3
	{
		get{ return CHARACTER_DENTISTE_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_4
	{
		get{ return CHARACTER_DENTISTE_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_5
	{
		get{ return CHARACTER_DENTISTE_5OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_6
	{
		get{ return CHARACTER_DENTISTE_6OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DENTISTE_7
	{
		get{ return CHARACTER_DENTISTE_7OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DESC_BANCKERS_2 and _3 are spelled as they stand and read their own collections,
	/// separate from the CHARACTER_BANKER_ keys above.
	/// </summary>
	public static string CHARACTER_DESC_BANCKERS_2
	{
		get{ return CHARACTER_DESC_BANCKERS_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_BANCKERS_3
	{
		get{ return CHARACTER_DESC_BANCKERS_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Description keys follow the same rule as the name keys: one collection each and one index.
	/// The result depends only on the current language index and that collection's contents.
	/// </summary>
	public static string CHARACTER_DESC_CHEERLEADERS_1
	{
		get{ return CHARACTER_DESC_CHEERLEADERS_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_CHEERLEADERS_2
	{
		get{ return CHARACTER_DESC_CHEERLEADERS_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_CHEERLEADERS_3
	{
		get{ return CHARACTER_DESC_CHEERLEADERS_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_FRANKENSTEIN_MONSTER_1
	{
		get{ return CHARACTER_DESC_FRANKENSTEIN_MONSTER_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Members appear in string order, so CHARACTER_DESC_GEEK_11 through _17 sit between _1 and _2.
	/// This order has no effect on behaviour, since no getter reads another.
	/// </summary>
	public static string CHARACTER_DESC_GEEK_1
	{
		get{ return CHARACTER_DESC_GEEK_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_11
	{
		get{ return CHARACTER_DESC_GEEK_11OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_12
	{
		get{ return CHARACTER_DESC_GEEK_12OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_13
	{
		get{ return CHARACTER_DESC_GEEK_13OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_14
	{
		get{ return CHARACTER_DESC_GEEK_14OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_15
	{
		get{ return CHARACTER_DESC_GEEK_15OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_16
	{
		get{ return CHARACTER_DESC_GEEK_16OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_17
	{
		get{ return CHARACTER_DESC_GEEK_17OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Worked example: with the index at 0, CHARACTER_DESC_GEEK_2 returns
	/// CHARACTER_DESC_GEEK_2OnLanguage[0]. The 2 in the name plays no part in the lookup.
	/// </summary>
	public static string CHARACTER_DESC_GEEK_2
	{
		get{ return CHARACTER_DESC_GEEK_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GEEK_3
	{
		get{ return CHARACTER_DESC_GEEK_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The _AO suffix is part of the key as written, so code that names CHARACTER_DESC_GEEK_4
	/// without it would not compile against this member.
	/// </summary>
	public static string CHARACTER_DESC_GEEK_4_AO
	{
		get{ return CHARACTER_DESC_GEEK_4_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_GOTHIC_1
	{
		get{ return CHARACTER_DESC_GOTHIC_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// All six HUNTER descriptions carry the _AO suffix, and each one reads the collection that
	/// matches its full name, suffix included.
	/// </summary>
	public static string CHARACTER_DESC_HUNTER_1_AO
	{
		get{ return CHARACTER_DESC_HUNTER_1_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_HUNTER_2_AO
	{
		get{ return CHARACTER_DESC_HUNTER_2_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_HUNTER_3_AO
	{
		get{ return CHARACTER_DESC_HUNTER_3_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_HUNTER_4_AO
	{
		get{ return CHARACTER_DESC_HUNTER_4_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_HUNTER_5_AO
	{
		get{ return CHARACTER_DESC_HUNTER_5_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_HUNTER_6_AO
	{
		get{ return CHARACTER_DESC_HUNTER_6_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// As with the GEEK keys, string order places CHARACTER_DESC_JOCKS_10 and _11 before _2 here.
	/// </summary>
	public static string CHARACTER_DESC_JOCKS_1
	{
		get{ return CHARACTER_DESC_JOCKS_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_10
	{
		get{ return CHARACTER_DESC_JOCKS_10OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_11
	{
		get{ return CHARACTER_DESC_JOCKS_11OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_2
	{
		get{ return CHARACTER_DESC_JOCKS_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_3
	{
		get{ return CHARACTER_DESC_JOCKS_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_4
	{
		get{ return CHARACTER_DESC_JOCKS_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_5
	{
		get{ return CHARACTER_DESC_JOCKS_5OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_6
	{
		get{ return CHARACTER_DESC_JOCKS_6OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_7
	{
		get{ return CHARACTER_DESC_JOCKS_7OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_8
	{
		get{ return CHARACTER_DESC_JOCKS_8OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_JOCKS_9
	{
		get{ return CHARACTER_DESC_JOCKS_9OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DESC_MASCOT has no number. It is a single key with one collection and is read the
	/// same way as the numbered keys.
	/// </summary>
	public static string CHARACTER_DESC_MASCOT
	{
		get{ return CHARACTER_DESC_MASCOTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DESC_MONSTER_11_AO through _19_AO carry the suffix, while _1, _2, _20 and the
	/// other unsuffixed keys do not. The two forms are different names, so callers must match each
	/// one exactly.
	/// </summary>
	public static string CHARACTER_DESC_MONSTER_1
	{
		get{ return CHARACTER_DESC_MONSTER_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_11_AO
	{
		get{ return CHARACTER_DESC_MONSTER_11_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_12_AO
	{
		get{ return CHARACTER_DESC_MONSTER_12_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_13_AO
	{
		get{ return CHARACTER_DESC_MONSTER_13_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_15_AO
	{
		get{ return CHARACTER_DESC_MONSTER_15_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_16_AO
	{
		get{ return CHARACTER_DESC_MONSTER_16_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_17_AO
	{
		get{ return CHARACTER_DESC_MONSTER_17_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_18_AO
	{
		get{ return CHARACTER_DESC_MONSTER_18_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_19_AO
	{
		get{ return CHARACTER_DESC_MONSTER_19_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_2
	{
		get{ return CHARACTER_DESC_MONSTER_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DESC_MONSTER_20 through _24 have no suffix. They sit right after _2 only because
	/// members sort by characters, not by numeric value.
	/// </summary>
	public static string CHARACTER_DESC_MONSTER_20
	{
		get{ return CHARACTER_DESC_MONSTER_20OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_21
	{
		get{ return CHARACTER_DESC_MONSTER_21OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_22
	{
		get{ return CHARACTER_DESC_MONSTER_22OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_23
	{
		get{ return CHARACTER_DESC_MONSTER_23OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_24
	{
		get{ return CHARACTER_DESC_MONSTER_24OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_3
	{
		get{ return CHARACTER_DESC_MONSTER_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_4
	{
		get{ return CHARACTER_DESC_MONSTER_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_5
	{
		get{ return CHARACTER_DESC_MONSTER_5OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_7
	{
		get{ return CHARACTER_DESC_MONSTER_7OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_8
	{
		get{ return CHARACTER_DESC_MONSTER_8OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MONSTER_9
	{
		get{ return CHARACTER_DESC_MONSTER_9OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Pairs such as CHARACTER_DESC_MUMMY_1 and _2 read two distinct collections. When both are
	/// read at the same index value, they come back in the same language.
	/// </summary>
	public static string CHARACTER_DESC_MUMMY_1
	{
		get{ return CHARACTER_DESC_MUMMY_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_MUMMY_2
	{
		get{ return CHARACTER_DESC_MUMMY_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The OLD descriptions run from _1 to _10, each a separate property. Extending the run with
	/// _11 means adding both a property and its collection, with an entry for each language.
	/// </summary>
	public static string CHARACTER_DESC_OLD_1
	{
		get{ return CHARACTER_DESC_OLD_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_10
	{
		get{ return CHARACTER_DESC_OLD_10OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_2
	{
		get{ return CHARACTER_DESC_OLD_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_3
	{
		get{ return CHARACTER_DESC_OLD_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_4
	{
		get{ return CHARACTER_DESC_OLD_4OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_5
	{
		get{ return CHARACTER_DESC_OLD_5OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_6
	{
		get{ return CHARACTER_DESC_OLD_6OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_7
	{
		get{ return CHARACTER_DESC_OLD_7OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_8
	{
		get{ return CHARACTER_DESC_OLD_8OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_OLD_9
	{
		get{ return CHARACTER_DESC_OLD_9OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Every getter has the same body apart from the collection name. Any change to how the
	/// language index is chosen would have to be repeated in each property.
	/// </summary>
	public static string CHARACTER_DESC_PSYCHOPATHS_1
	{
		get{ return CHARACTER_DESC_PSYCHOPATHS_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_PSYCHOPATHS_2
	{
		get{ return CHARACTER_DESC_PSYCHOPATHS_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_SPIDER_1
	{
		get{ return CHARACTER_DESC_SPIDER_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_SPIDER_2
	{
		get{ return CHARACTER_DESC_SPIDER_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VAMPIRE_2
	{
		get{ return CHARACTER_DESC_VAMPIRE_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// CHARACTER_DESC_VAN_HELSING_2 and _3 share no state beyond the static language index that
	/// every getter reads.
	/// </summary>
	public static string CHARACTER_DESC_VAN_HELSING_2
	{
		get{ return CHARACTER_DESC_VAN_HELSING_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VAN_HELSING_3
	{
		get{ return CHARACTER_DESC_VAN_HELSING_3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// _AO appears on CHARACTER_DESC_VICTIM_1_AO, _2_AO, _3_AO, _4_AO, _6_AO, _7_AO and _8_AO, but
	/// not on _9 or on _10 through _18. The two forms are not interchangeable.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_1_AO
	{
		get{ return CHARACTER_DESC_VICTIM_1_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_10
	{
		get{ return CHARACTER_DESC_VICTIM_10OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_11
	{
		get{ return CHARACTER_DESC_VICTIM_11OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_12
	{
		get{ return CHARACTER_DESC_VICTIM_12OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_13
	{
		get{ return CHARACTER_DESC_VICTIM_13OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_14
	{
		get{ return CHARACTER_DESC_VICTIM_14OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_15
	{
		get{ return CHARACTER_DESC_VICTIM_15OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_16
	{
		get{ return CHARACTER_DESC_VICTIM_16OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_17
	{
		get{ return CHARACTER_DESC_VICTIM_17OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_18
	{
		get{ return CHARACTER_DESC_VICTIM_18OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_2_AO
	{
		get{ return CHARACTER_DESC_VICTIM_2_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_3_AO
	{
		get{ return CHARACTER_DESC_VICTIM_3_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_4_AO
	{
		get{ return CHARACTER_DESC_VICTIM_4_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_6_AO
	{
		get{ return CHARACTER_DESC_VICTIM_6_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_7_AO
	{
		get{ return CHARACTER_DESC_VICTIM_7_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_8_AO
	{
		get{ return CHARACTER_DESC_VICTIM_8_AOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_9
	{
		get{ return CHARACTER_DESC_VICTIM_9OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// The KS descriptions have extra words after their number. The full identifier, words
	/// included, is both the property name and the prefix of the collection it reads.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_1_AKA
	{
		get{ return CHARACTER_DESC_VICTIM_KS_1_AKAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_10_EDGARD_V
	{
		get{ return CHARACTER_DESC_VICTIM_KS_10_EDGARD_VOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_11_MISTAH_B
	{
		get{ return CHARACTER_DESC_VICTIM_KS_11_MISTAH_BOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_12_AMANDA
	{
		get{ return CHARACTER_DESC_VICTIM_KS_12_AMANDAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_13_RUFUS
	{
		get{ return CHARACTER_DESC_VICTIM_KS_13_RUFUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	/// <summary>
	/// Long multi-word keys take the same path as short ones. However long the name, the lookup is
	/// still one index into the key's collection using the shared language index.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_14_RAVEN_LUNA_MOORE
	{
		get{ return CHARACTER_DESC_VICTIM_KS_14_RAVEN_LUNA_MOOREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_15_SNOW_WHITE
	{
		get{ return CHARACTER_DESC_VICTIM_KS_15_SNOW_WHITEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_17_TEDDY
	{
		get{ return CHARACTER_DESC_VICTIM_KS_17_TEDDYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_18_BICASSO
	{
		get{ return CHARACTER_DESC_VICTIM_KS_18_BICASSOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
	public static string CHARACTER_DESC_VICTIM_KS_19_POOKIE_VON_KUDDELMUDEL
	{
		// Worked example for the last key: with the index at 1, this returns the second entry of
		// its collection, exactly as every getter above does for its own collection.
		get{ return CHARACTER_DESC_VICTIM_KS_19_POOKIE_VON_KUDDELMUDELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; }
	}
}
