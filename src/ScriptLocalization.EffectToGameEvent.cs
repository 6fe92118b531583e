/*
 * Maps each fixed text key to its string in the language currently selected in I2.Loc's
 * LocalizationManager, through one read-only static property per key. Every getter indexes its own
 * table, named after the property with an OnLanguage suffix, by
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource. Nothing is cached, so the index is read
 * again on every access, and a language change takes effect on the next read of any property. All
 * of these tables therefore have to list languages in the same order, and each must hold an entry
 * at whatever index is current.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
	/// <summary>
	/// The language index is read when the getter runs, not when the class loads. If the index is 0
	/// this returns element 0 of EFFECT_CURED_POISONOnLanguage. Once the manager moves to index 1,
	/// the very next read returns element 1, and no refresh call is needed.
	/// </summary>
	public static string EFFECT_CURED_POISON
	{
		get
		{
			// There is no fallback here. If the table is an array or a list, an index below zero,
			// or one not less than its length, throws instead of returning another language's text
			// or a default.
			return ScriptLocalization.EFFECT_CURED_POISONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_CURSE
	{
		get
		{
			// The table reference is dereferenced before indexing. If EFFECT_CURSEOnLanguage is
			// null when this runs, the access throws a NullReferenceException rather than
			// returning null.
			return ScriptLocalization.EFFECT_CURSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Only a getter is declared, so callers can read EFFECT_DAMAGE but cannot assign a replacement
	/// through it. Changing the text means changing the table entry itself.
	/// </summary>
	public static string EFFECT_DAMAGE
	{
		get
		{
			return ScriptLocalization.EFFECT_DAMAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_DEXTERITY
	{
		get
		{
			// A caller that keeps the returned string keeps the language in effect when it read
			// it. Text on screen that must follow a language switch has to read this property
			// again after the switch.
			return ScriptLocalization.EFFECT_DEXTERITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_DODGE
	{
		get
		{
			// Every getter shares one index. So element k of EFFECT_DODGEOnLanguage and element k
			// of each sibling table must be the same language, or texts combined from several keys
			// will mix languages.
			return ScriptLocalization.EFFECT_DODGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_DURING
	{
		get
		{
			// A null element comes back unchanged. C# string concatenation turns that null into an
			// empty string, but calling a method on the result throws.
			return ScriptLocalization.EFFECT_DURINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_EQUIP_IS_POSSIBLE
	{
		get
		{
			return ScriptLocalization.EFFECT_EQUIP_IS_POSSIBLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_EQUIP_REMOVE
	{
		get
		{
			return ScriptLocalization.EFFECT_EQUIP_REMOVEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// EFFECT_EQUIP_REMOVE and EFFECT_EQUIP_REMOVE_DESC are two separate lookups. If the index
	/// changes between the two reads, a caller showing both can pair texts from two languages.
	/// </summary>
	public static string EFFECT_EQUIP_REMOVE_DESC
	{
		get
		{
			return ScriptLocalization.EFFECT_EQUIP_REMOVE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_EQUIP_REMOVED
	{
		get
		{
			return ScriptLocalization.EFFECT_EQUIP_REMOVEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The property and its table are linked only by this expression. Renaming
	/// EFFECT_EQUIP_STOLEOnLanguage without updating this line breaks compilation; the lookup is
	/// not made by string name at run time.
	/// </summary>
	public static string EFFECT_EQUIP_STOLE
	{
		get
		{
			return ScriptLocalization.EFFECT_EQUIP_STOLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_FIRE
	{
		get
		{
			// Worked case: with three languages stored and index 2, this returns the third element
			// of EFFECT_FIREOnLanguage. Index 3 would point one past the end.
			return ScriptLocalization.EFFECT_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_FOOD
	{
		get
		{
			return ScriptLocalization.EFFECT_FOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_FOOD_DAILY
	{
		get
		{
			// The getter takes no argument, so it can only give the current language. Code that
			// needs another language's text has to index the table with its own index.
			return ScriptLocalization.EFFECT_FOOD_DAILYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_FOOD_LEVEL_CHANGED
	{
		get
		{
			return ScriptLocalization.EFFECT_FOOD_LEVEL_CHANGEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_FOR_CHARACTER
	{
		get
		{
			return ScriptLocalization.EFFECT_FOR_CHARACTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_GRAB
	{
		get
		{
			return ScriptLocalization.EFFECT_GRABOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HEAL
	{
		get
		{
			return ScriptLocalization.EFFECT_HEALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// EFFECT_HEAL and EFFECT_HEAL_TO_FULL index different tables. A table that lacks a slot for
	/// the current index fails only for its own property and leaves the other one readable.
	/// </summary>
	public static string EFFECT_HEAL_TO_FULL
	{
		get
		{
			return ScriptLocalization.EFFECT_HEAL_TO_FULLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HIDE
	{
		get
		{
			return ScriptLocalization.EFFECT_HIDEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HIDE_BEHIND_WEARABLE
	{
		get
		{
			return ScriptLocalization.EFFECT_HIDE_BEHIND_WEARABLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HIT
	{
		get
		{
			return ScriptLocalization.EFFECT_HITOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The EFFECT_HYPNO keys each repeat the same one-line lookup. A shared prefix groups keys by
	/// name only and creates no link between their tables.
	/// </summary>
	public static string EFFECT_HYPNO
	{
		get
		{
			return ScriptLocalization.EFFECT_HYPNOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HYPNO_CANNOT_HIRE
	{
		get
		{
			return ScriptLocalization.EFFECT_HYPNO_CANNOT_HIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HYPNO_FAIL
	{
		get
		{
			return ScriptLocalization.EFFECT_HYPNO_FAILOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_HYPNO_MIND
	{
		get
		{
			return ScriptLocalization.EFFECT_HYPNO_MINDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_IMMOBILIZE
	{
		get
		{
			// Adding a key to this set takes both a table and a getter of this exact shape. The
			// getter holds no text itself, so one without a matching table entry has nothing to
			// return.
			return ScriptLocalization.EFFECT_IMMOBILIZEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_IMMOBILIZE_IF_SCARE
	{
		get
		{
			return ScriptLocalization.EFFECT_IMMOBILIZE_IF_SCAREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_IMMOBILIZE_LOW_MIND
	{
		get
		{
			return ScriptLocalization.EFFECT_IMMOBILIZE_LOW_MINDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_IMMOBILIZE_STRENGTH
	{
		get
		{
			return ScriptLocalization.EFFECT_IMMOBILIZE_STRENGTHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_INFECT
	{
		get
		{
			return ScriptLocalization.EFFECT_INFECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_INFECT_TRAITS
	{
		get
		{
			return ScriptLocalization.EFFECT_INFECT_TRAITSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Returning an element of type string hands back the stored reference. Strings are immutable,
	/// so a caller cannot alter the table's text through the returned value.
	/// </summary>
	public static string EFFECT_INVINCIBLE_PHYSIC
	{
		get
		{
			return ScriptLocalization.EFFECT_INVINCIBLE_PHYSICOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_LIFE_POINT
	{
		get
		{
			return ScriptLocalization.EFFECT_LIFE_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_ON_TARGET
	{
		get
		{
			return ScriptLocalization.EFFECT_ON_TARGETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_PER_SECOND
	{
		get
		{
			// The stored text is returned exactly as it is. The getter does no formatting,
			// trimming or substitution, so any filling-in of values has to happen in the caller.
			return ScriptLocalization.EFFECT_PER_SECONDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_POISON
	{
		get
		{
			return ScriptLocalization.EFFECT_POISONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_SECOND
	{
		get
		{
			// EFFECT_SECOND and EFFECT_PER_SECOND are independent entries. Either can be rendered
			// without the other, and a gap in one table does not affect reads of the other.
			return ScriptLocalization.EFFECT_SECONDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_SLOWDOWN
	{
		get
		{
			return ScriptLocalization.EFFECT_SLOWDOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_SPEEDUP
	{
		get
		{
			return ScriptLocalization.EFFECT_SPEEDUPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_STAMINA
	{
		get
		{
			return ScriptLocalization.EFFECT_STAMINAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_STONE
	{
		get
		{
			return ScriptLocalization.EFFECT_STONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_THROWUP
	{
		get
		{
			return ScriptLocalization.EFFECT_THROWUPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_WEAPON_COOLDOWN
	{
		get
		{
			return ScriptLocalization.EFFECT_WEAPON_COOLDOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_AMPERE_HOUR
	{
		get
		{
			// Worked case: with index 1 this yields ELECTRICITY_AMPERE_HOUROnLanguage[1]. After a
			// switch to index 0, the same call yields element 0, because nothing is memoized.
			return ScriptLocalization.ELECTRICITY_AMPERE_HOUROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_CONSUME
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_CONSUMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_CONSUME_AT_LEAST
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_CONSUME_AT_LEASTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_CONSUME_VARIABLE
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_CONSUME_VARIABLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_NOT_ENOUGH_POWER
	{
		get
		{
			// Reading changes neither the index nor the table. Repeated calls, such as one per
			// frame, return the same text until the index or the entry itself changes.
			return ScriptLocalization.ELECTRICITY_NOT_ENOUGH_POWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_PRODUCE
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_PRODUCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_STORE
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_STOREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string ELECTRICITY_WAT
	{
		get
		{
			return ScriptLocalization.ELECTRICITY_WATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_DEACTIVATE_TRAITS
	{
		get
		{
			// Key names are used exactly as declared, EQUIPEMENT spelling included. A caller
			// spelling a key differently gets a compile error, not a fallback to a similar key.
			return ScriptLocalization.EQUIPEMENT_DEACTIVATE_TRAITSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_DROP
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_DROPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_NO_TWO_NECKLACE
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_NO_TWO_NECKLACEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Each EQUIPEMENT_NO_TWO_ key has its own table. Editing one entry leaves the texts of the
	/// other keys in this set unchanged.
	/// </summary>
	public static string EQUIPEMENT_NO_TWO_OF_THIS_TYPE
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_NO_TWO_OF_THIS_TYPEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_NO_TWO_ON_HEAD
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_NO_TWO_ON_HEADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_NO_TWO_POCKETS
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_NO_TWO_POCKETSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SHIELD_DURABILITY
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_SHIELD_DURABILITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SLOT_COSUMABLE
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_SLOT_COSUMABLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SLOT_EMPTY
	{
		get
		{
			// An empty string stored in the table is returned as it is. It is not treated as
			// missing, so no other key or language is tried in its place.
			return ScriptLocalization.EQUIPEMENT_SLOT_EMPTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SLOT_WEAPON
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_SLOT_WEAPONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SLOT_WEAR
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_SLOT_WEAROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_SLOTS
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_SLOTSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_USE
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_USEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EQUIPEMENT_WEAPON_DURABILITY
	{
		get
		{
			return ScriptLocalization.EQUIPEMENT_WEAPON_DURABILITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVENT_MARCHANT_ARRIVE
	{
		get
		{
			// Because the property is static, its value depends only on shared global state. Two
			// callers reading at the same moment get the same text for the same index.
			return ScriptLocalization.EVENT_MARCHANT_ARRIVEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVERY_VICTIM
	{
		get
		{
			return ScriptLocalization.EVERY_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVERY_VICTIM_EXCEPT
	{
		get
		{
			// EVERY_VICTIM and EVERY_VICTIM_EXCEPT are looked up independently. Code that builds
			// one phrase from both reads the index twice and relies on it not changing in between.
			return ScriptLocalization.EVERY_VICTIM_EXCEPTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_BIG_POWER
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_BIG_POWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_NOT_ENOUGH_CHARGE
	{
		get
		{
			// A getter that throws here stops only the caller's current read. Other keys whose
			// tables cover the index still resolve normally.
			return ScriptLocalization.EVIL_FINGER_NOT_ENOUGH_CHARGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_NOT_IN_RANGE
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_NOT_IN_RANGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_ON_BOTH
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_ON_BOTHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_ON_ENNEMY
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_ON_ENNEMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_ON_MINION
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_ON_MINIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_SELECT_TARGET
	{
		get
		{
			// Like every key here, EVIL_FINGER_SELECT_TARGET exposes only the text for the current
			// index. It gives no way to learn how many languages its table holds.
			return ScriptLocalization.EVIL_FINGER_SELECT_TARGETOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_FINGER_SMALL_POWER
	{
		get
		{
			return ScriptLocalization.EVIL_FINGER_SMALL_POWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_LEAGUE_MESSAGE
	{
		get
		{
			return ScriptLocalization.EVIL_LEAGUE_MESSAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_LEAGUE_OFFICE_CONVOCATION
	{
		get
		{
			return ScriptLocalization.EVIL_LEAGUE_OFFICE_CONVOCATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_LEAGUE_OFFICE_CONVOCATION_TITLE
	{
		get
		{
			// EVIL_LEAGUE_OFFICE_CONVOCATION and this title entry are separate tables. They show
			// matching languages only if both are read under the same index value.
			return ScriptLocalization.EVIL_LEAGUE_OFFICE_CONVOCATION_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_POINT_DISPLAY
	{
		get
		{
			return ScriptLocalization.EVIL_POINT_DISPLAYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVIL_POINT_TOTAL
	{
		get
		{
			// Worked case: with index 0 both EVIL_POINT_DISPLAY and EVIL_POINT_TOTAL return
			// element 0 of their own tables, because one shared index drives both reads.
			return ScriptLocalization.EVIL_POINT_TOTALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVILNESS_AVERAGE
	{
		get
		{
			return ScriptLocalization.EVILNESS_AVERAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVILNESS_LEVEL
	{
		get
		{
			return ScriptLocalization.EVILNESS_LEVELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVILNESS_LEVEL_ADDED
	{
		get
		{
			return ScriptLocalization.EVILNESS_LEVEL_ADDEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EVILNESS_LEVEL_ADDED_FLOOR
	{
		get
		{
			// EVILNESS_LEVEL_ADDED_FLOOR gets no special handling for its longer name. It goes
			// through the same single indexed read as the shorter EVILNESS_LEVEL_ADDED.
			return ScriptLocalization.EVILNESS_LEVEL_ADDED_FLOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_COOL_DOWN
	{
		get
		{
			// Each EXTRA_INFO_ getter does one indexed read and nothing else. The cost of a read
			// does not depend on how long the stored text is.
			return ScriptLocalization.EXTRA_INFO_COOL_DOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_DISTRACT
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_DISTRACTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_HAPPY
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_HAPPYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_REFILL
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_REFILLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_RELOAD
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_RELOADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_SCARE_ROOM
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_SCARE_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EXTRA_INFO_SCARE_VICTIM
	{
		get
		{
			return ScriptLocalization.EXTRA_INFO_SCARE_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_DISTRIBUT_PROGRESSION_POINT
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_DISTRIBUT_PROGRESSION_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_NOT_IN_COMBAT
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_NOT_IN_COMBATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_NOT_IN_COMBAT_TITLE
	{
		get
		{
			// FIGHT_LEVEL_NOT_IN_COMBAT and its _TITLE entry form a pair read with two lookups. If
			// the pair is shown together, read both after any language change has finished.
			return ScriptLocalization.FIGHT_LEVEL_NOT_IN_COMBAT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_UPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP_POINT
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_UP_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP_POINT_LEFT
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_UP_POINT_LEFTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP_POINT_SHORT
	{
		get
		{
			// FIGHT_LEVEL_UP_POINT, _POINT_LEFT and _POINT_SHORT map to three distinct tables. A
			// shorter or longer variant of a text lives in its own entry and is not derived from
			// another.
			return ScriptLocalization.FIGHT_LEVEL_UP_POINT_SHORTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP_STAMINA
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_UP_STAMINAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_UP_STAMINA_DESC
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_UP_STAMINA_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FIGHT_LEVEL_XP_DESC
	{
		get
		{
			return ScriptLocalization.FIGHT_LEVEL_XP_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FILENAME
	{
		get
		{
			// FILENAME uses the same language-indexed lookup as every other key, so its value can
			// differ from one language to another like any displayed text.
			return ScriptLocalization.FILENAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FLOOR_NO_FREE_CAN_T_DISMANTLE
	{
		get
		{
			// Key names are taken verbatim from the table names, so odd spellings like CAN_T must
			// match exactly in callers.
			return ScriptLocalization.FLOOR_NO_FREE_CAN_T_DISMANTLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOOD_BLOOD
	{
		get
		{
			// The FOOD_ keys each read a separate table. A missing entry for the current index in
			// one of them does not stop the others from resolving.
			return ScriptLocalization.FOOD_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOOD_BONES
	{
		get
		{
			return ScriptLocalization.FOOD_BONESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOOD_BRAIN
	{
		get
		{
			return ScriptLocalization.FOOD_BRAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOOD_EFFECTS
	{
		get
		{
			return ScriptLocalization.FOOD_EFFECTSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOOD_FLESH
	{
		get
		{
			return ScriptLocalization.FOOD_FLESHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOREST_CREATURE_CAT_RAT_COMMON
	{
		get
		{
			// The FOREST_CREATURE_CAT_ keys follow the same rule: element k of each table is
			// whatever language sits at position k in the shared ordering.
			return ScriptLocalization.FOREST_CREATURE_CAT_RAT_COMMONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOREST_CREATURE_CAT_SPIDER_BIG
	{
		get
		{
			return ScriptLocalization.FOREST_CREATURE_CAT_SPIDER_BIGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOREST_CREATURE_CAT_SPIDER_SMALL
	{
		get
		{
			return ScriptLocalization.FOREST_CREATURE_CAT_SPIDER_SMALLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string FOREST_CREATURE_CAT_TREE_MONSTER
	{
		get
		{
			return ScriptLocalization.FOREST_CREATURE_CAT_TREE_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_ANSWER_LATER
	{
		get
		{
			// GAME_EVENT_ANSWER_LATER is reached the same way as event-specific keys. Code that
			// reuses it across events gets one entry per language, not one per event.
			return ScriptLocalization.GAME_EVENT_ANSWER_LATEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_CAME_LATER
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_CAME_LATEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_CHOICE_1
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_CHOICE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_DESC
	{
		get
		{
			// GAME_EVENT_BAR_VAMPIRE_DESC and GAME_EVENT_BAR_VAMPIRE_TITLE are read independently.
			// Showing them together under one index means no language change between the two
			// reads.
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_DONE
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_LATER
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_LATEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_LATER_OK
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_LATER_OKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BAR_VAMPIRE_TITLE
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BAR_VAMPIRE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BLOOD_MOON_DESCRIPTION
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_BLOOD_MOON_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_BLOOD_MOON_TITLE
	{
		get
		{
			// Worked case: if two languages are stored and the index is 1, this returns the last
			// element of GAME_EVENT_BLOOD_MOON_TITLEOnLanguage.
			return ScriptLocalization.GAME_EVENT_BLOOD_MOON_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_ATTACK
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_ATTACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_DESC
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_DON_T_OPEN
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_DON_T_OPENOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_OBJECT
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_OBJECTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_OPEN
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_OPENOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_RAT
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_CHEST_RATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_CHEST_TITLE
	{
		get
		{
			// GAME_EVENT_CHEST_TITLE is not cached alongside the other GAME_EVENT_CHEST_ keys.
			// Each of them does its own read of the current index.
			return ScriptLocalization.GAME_EVENT_CHEST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_COFFIN_ACCEPT
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_COFFIN_ACCEPTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_COFFIN_DESC
	{
		get
		{
			// GAME_EVENT_COFFIN_DESC returns the stored element without checking it. A null or
			// empty entry reaches the caller unchanged.
			return ScriptLocalization.GAME_EVENT_COFFIN_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_COFFIN_EMPTY
	{
		get
		{
			return ScriptLocalization.GAME_EVENT_COFFIN_EMPTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GAME_EVENT_COFFIN_REFUSE
	{
		get
		{
			// The last getter follows the same lookup as all the others. Any new key added here
			// has to keep the same shared index and the same table naming to behave like its
			// siblings.
			return ScriptLocalization.GAME_EVENT_COFFIN_REFUSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}
}
