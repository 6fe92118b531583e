/*
 * Exposes localized text for a long run of keys as static, read-only properties on the partial
 * ScriptLocalization class. Each getter reads
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource at the moment of the call. It uses that
 * value to index the collection whose name is the property name plus the suffix OnLanguage, and
 * returns that entry. No state lives in these properties themselves; they share only that one
 * language index, so every read reflects whatever index is current. The only ordering rule here is
 * that the collections and the index must be ready before the first get.
 */
using I2.Loc;

public static partial class ScriptLocalization
{
	/// <summary>
	/// The shared language index is read fresh on every get. A caller that stores the returned
	/// string keeps the old language's text after the index moves, and must read the property again
	/// to follow the change.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_2_DAVID_P
	{
		get
		{
			// With the index at 0 this yields the first entry of the matching OnLanguage
			// collection; with the index at 3 it yields the fourth. The lookup works only while
			// the index lies within that collection's bounds.
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_2_DAVID_POnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This key shares a prefix with the one above but is a separate property with its own
	/// collection, so editing one entry leaves the other untouched.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_20_TILIT
	{
		get
		{
			// The backing collection is referenced directly by name, so renaming the property or
			// the collection without the other breaks the build rather than failing at run time.
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_20_TILITOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_21_CARTER
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_21_CARTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_22_ELIANE
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_22_ELIANEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The properties appear in the order the code lists them, not in numeric order of the suffix,
	/// so locate a key by searching for its name.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_3_KIRU
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_3_KIRUOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_4_VINRAFEL
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_4_VINRAFELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_5_YUZU
	{
		get
		{
			// Index 1 here returns the second entry of this key's collection. The same index also
			// selects the second entry for every other property in the class.
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_5_YUZUOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// No setter is declared. The text can change only through the backing collection or by moving
	/// the shared index.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_6_TV_ADDICT
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_6_TV_ADDICTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Like its neighbours, this getter does no null or empty check on the entry it finds, so it
	/// hands back exactly what the collection holds at that slot.
	/// </summary>
	public static string CHARACTER_DESC_VICTIM_KS_7_ISAAC_BODY
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_7_ISAAC_BODYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_8_LAFCADIO
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_8_LAFCADIOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_VICTIM_KS_9_MARIE_S
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_VICTIM_KS_9_MARIE_SOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The numeric suffix is part of the key itself; it is not a parameter, so reaching another
	/// variant needs its own property and collection.
	/// </summary>
	public static string CHARACTER_DESC_WEREWOLF_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_WEREWOLF_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_DESC_ZOMBIE_1
	{
		get
		{
			return ScriptLocalization.CHARACTER_DESC_ZOMBIE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The four FAMILLY properties each index their own collection with the same shared index. With
	/// the index at 1 all four return their second entries, so the displayed language stays
	/// consistent across them. The key spelling is used as it stands.
	/// </summary>
	public static string CHARACTER_FAMILLY_FOREST_CREATURE
	{
		get
		{
			return ScriptLocalization.CHARACTER_FAMILLY_FOREST_CREATUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_FAMILLY_HUNTER
	{
		get
		{
			return ScriptLocalization.CHARACTER_FAMILLY_HUNTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_FAMILLY_MINION
	{
		get
		{
			return ScriptLocalization.CHARACTER_FAMILLY_MINIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_FAMILLY_VICTIM
	{
		get
		{
			return ScriptLocalization.CHARACTER_FAMILLY_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Reads the entry for the current index and nothing else; any formatting or substitution of
	/// values into the text is left to the caller.
	/// </summary>
	public static string CHARACTER_GRAB
	{
		get
		{
			return ScriptLocalization.CHARACTER_GRABOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CHARACTER_SELECTION_ properties from here on are independent lookups; one collection
	/// holding fewer entries does not affect the others.
	/// </summary>
	public static string CHARACTER_SELECTION_CHARACTER_CV
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_CHARACTER_CVOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_CHARACTER_TEAM
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_CHARACTER_TEAMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_CONFIRM
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_CONFIRMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_DISMISSED
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_DISMISSEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_EXIT
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_EXITOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_HIRE
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_HIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Returns the text for the current index only. It does not check whether any condition the key
	/// names actually holds, so deciding when to show it is left to the caller.
	/// </summary>
	public static string CHARACTER_SELECTION_NOT_ENOUGH_MONSTER
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_NOT_ENOUGH_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_SHUFFLE
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_SHUFFLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_SELECTION_TEAM_FULL
	{
		get
		{
			return ScriptLocalization.CHARACTER_SELECTION_TEAM_FULLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The numbered variants _1 and _2 are independent properties. This code does not choose
	/// between them; each returns its own entry for the current index.
	/// </summary>
	public static string CHARACTER_TALK_LETS_FIGHT_1
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_LETS_FIGHT_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_LETS_FIGHT_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_LETS_FIGHT_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_LETS_GO_THERE
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_LETS_GO_THEREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_LETS_GO_THERE_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_LETS_GO_THERE_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Paired with CHARACTER_TALK_NO_2 below: switching to the other variant means reading the
	/// other property, since no index or argument selects among them.
	/// </summary>
	public static string CHARACTER_TALK_NO_1
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_NO_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_NO_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_NO_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_SCARE_MONSTER_1
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_SCARE_MONSTER_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_SCARE_MONSTER_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_SCARE_MONSTER_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// With the index at 2 this returns the third entry of its collection, and CHARACTER_TALK_YES_2
	/// below returns the third entry of a different collection.
	/// </summary>
	public static string CHARACTER_TALK_YES_1
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_YES_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CHARACTER_TALK_YES_2
	{
		get
		{
			return ScriptLocalization.CHARACTER_TALK_YES_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CONFIRM_ keys below are a title and a description stored as two separate entries, so a
	/// dialog using both reads two properties at the same index.
	/// </summary>
	public static string CONFIRM_ARE_YOU_SURE_TITLE
	{
		get
		{
			return ScriptLocalization.CONFIRM_ARE_YOU_SURE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONFIRM_DON_T_SELECT_NEW_MONSTER_DESC
	{
		get
		{
			return ScriptLocalization.CONFIRM_DON_T_SELECT_NEW_MONSTER_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CONTEXTUAL_ACTION_ properties from here on each map one key to one collection. Adding a
	/// new action key means adding both a property and its OnLanguage collection under matching
	/// names.
	/// </summary>
	public static string CONTEXTUAL_ACTION_DESTROY_DESTRUCTIBLE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_DESTROY_DESTRUCTIBLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_BLOOD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_BODY_PART
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BODY_PARTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_BUILD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_BUILDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The ENNEMY spelling is kept as it stands because the collection it indexes carries the same
	/// spelling; lookups by name must match it exactly.
	/// </summary>
	public static string CONTEXTUAL_ACTION_TARGET_ENNEMY
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_ENNEMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This is a distinct key from CONTEXTUAL_ACTION_TARGET_FRIENDS below, each with its own
	/// backing collection.
	/// </summary>
	public static string CONTEXTUAL_ACTION_TARGET_EQUIPE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_EQUIPEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_FIRE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_FOOD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_FRIENDS
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_FRIENDSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_INTERACT_MACHINE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_INTERACT_MACHINEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_OBJECT_BED
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_OBJECT_BEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Every getter in this run has the same shape. A change to how the index is chosen would have
	/// to be made in each property separately, since no shared helper is used.
	/// </summary>
	public static string CONTEXTUAL_ACTION_TARGET_OBJECT_MOVING
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_OBJECT_MOVINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_PICK_MUSHROOM
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_PICK_MUSHROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_POSITION
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_POSITIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_REFILL
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_REFILLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// CONTEXTUAL_ACTION_TARGET_RELOAD and CONTEXTUAL_ERROR_ALREADY_RELOAD further down are
	/// separate keys, so their texts are translated and stored independently.
	/// </summary>
	public static string CONTEXTUAL_ACTION_TARGET_RELOAD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_RELOADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_REPAIR
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_REPAIROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_SELF
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_SELFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_STONE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_STONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_TRAINING
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_TRAININGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ACTION_TARGET_WOOD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ACTION_TARGET_WOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CONTEXTUAL_ERROR_ properties start here. Each returns only its message text and does not
	/// check whether the error it names actually occurred.
	/// </summary>
	public static string CONTEXTUAL_ERROR_ACTION_CAN_EQUIP_THIS
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_CAN_EQUIP_THISOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ERROR_ACTION_CAN_T_EAT
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_CAN_T_EATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// If the shared index is 4, this returns the fifth entry of its collection. Every collection
	/// in the class therefore needs at least five entries for that index to work on every property.
	/// </summary>
	public static string CONTEXTUAL_ERROR_ACTION_NO_FREE_SLOT
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_FREE_SLOTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ERROR_ACTION_NO_HUNGRY
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_HUNGRYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ERROR_ACTION_NO_STORAGE_PLACE
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_NO_STORAGE_PLACEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ERROR_ACTION_RESERVED
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ACTION_RESERVEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The REFILL and RELOAD error keys below pair with the action keys above; each of the four
	/// indexes its own collection.
	/// </summary>
	public static string CONTEXTUAL_ERROR_ALREADY_REFILL
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ALREADY_REFILLOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTEXTUAL_ERROR_ALREADY_RELOAD
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_ERROR_ALREADY_RELOADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// A single key used on its own, not part of a numbered or prefixed variant set, looked up like
	/// every other property here.
	/// </summary>
	public static string CONTEXTUAL_MOUSE_CLICK
	{
		get
		{
			return ScriptLocalization.CONTEXTUAL_MOUSE_CLICKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CONTRACT_ properties below split text into separate keys such as PART1 and PART2. A
	/// caller joining them reads each at the same index, so both parts come out in one language.
	/// </summary>
	public static string CONTRACT_EVIL_POINT
	{
		get
		{
			return ScriptLocalization.CONTRACT_EVIL_POINTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTRACT_PART1
	{
		get
		{
			return ScriptLocalization.CONTRACT_PART1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTRACT_PART2
	{
		get
		{
			return ScriptLocalization.CONTRACT_PART2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTRACT_SIGN
	{
		get
		{
			return ScriptLocalization.CONTRACT_SIGNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The two signature keys below are independent entries; reading one does not load or affect
	/// the other.
	/// </summary>
	public static string CONTRACT_SIGNATURE_EVIL_LEAGUE
	{
		get
		{
			return ScriptLocalization.CONTRACT_SIGNATURE_EVIL_LEAGUEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CONTRACT_SIGNATURE_VILLAIN
	{
		get
		{
			return ScriptLocalization.CONTRACT_SIGNATURE_VILLAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// CRAFT is also the prefix of the properties that follow, but this key is itself a complete
	/// key with its own collection.
	/// </summary>
	public static string CRAFT
	{
		get
		{
			return ScriptLocalization.CRAFTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CRAFT_BY
	{
		get
		{
			return ScriptLocalization.CRAFT_BYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CRAFT_MAINTAIN_IN_INVENTORY
	{
		get
		{
			return ScriptLocalization.CRAFT_MAINTAIN_IN_INVENTORYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CRAFT_MAINTAIN_SHORT
	{
		get
		{
			return ScriptLocalization.CRAFT_MAINTAIN_SHORTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CRAFT_PACK
	{
		get
		{
			return ScriptLocalization.CRAFT_PACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CRAFT_QUEUE
	{
		get
		{
			return ScriptLocalization.CRAFT_QUEUEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Whatever wording this entry holds is returned as is; any repeat-count logic is handled
	/// elsewhere, not by this getter.
	/// </summary>
	public static string CRAFT_QUEUE_REPEAT_INFINITE
	{
		get
		{
			return ScriptLocalization.CRAFT_QUEUE_REPEAT_INFINITEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// RECEIPE is used as the key spelling and must match its collection's name exactly for the
	/// code to compile.
	/// </summary>
	public static string CRAFT_RECEIPE
	{
		get
		{
			return ScriptLocalization.CRAFT_RECEIPEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Returns this key's entry for the current index. Any item list that goes with the text is
	/// built by the caller.
	/// </summary>
	public static string CRATE_CONTAIN
	{
		get
		{
			return ScriptLocalization.CRATE_CONTAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string CURSE
	{
		get
		{
			return ScriptLocalization.CURSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Each of the short single-word keys from here to DECAYING is a full key on its own, resolved
	/// the same way as the longer ones.
	/// </summary>
	public static string DAYTIME
	{
		get
		{
			return ScriptLocalization.DAYTIMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DECAYING
	{
		get
		{
			return ScriptLocalization.DECAYINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The DEMO_FINAL_SCREEN_ properties each return static text from their own collection. Any
	/// field values shown alongside them are not supplied by this code.
	/// </summary>
	public static string DEMO_FINAL_SCREEN_EMAIL
	{
		get
		{
			return ScriptLocalization.DEMO_FINAL_SCREEN_EMAILOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DEMO_FINAL_SCREEN_MORE_INFO
	{
		get
		{
			return ScriptLocalization.DEMO_FINAL_SCREEN_MORE_INFOOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DEMO_FINAL_SCREEN_NAME
	{
		get
		{
			return ScriptLocalization.DEMO_FINAL_SCREEN_NAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DEMO_FINAL_SCREEN_REGISTER
	{
		get
		{
			return ScriptLocalization.DEMO_FINAL_SCREEN_REGISTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DEMO_FINAL_SCREEN_THANKS
	{
		get
		{
			return ScriptLocalization.DEMO_FINAL_SCREEN_THANKSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// DIFFICULTY is a key on its own, separate from DIFFICULTY_TITLE below. Both exist, each with
	/// its own collection, even though their uses may look alike.
	/// </summary>
	public static string DIFFICULTY
	{
		get
		{
			return ScriptLocalization.DIFFICULTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The run of DIFFICULTY_ parameter keys below are labels only. The getters return text and
	/// hold no numeric settings.
	/// </summary>
	public static string DIFFICULTY_BADEVENTDELTADAY
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_BADEVENTDELTADAYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_BADEVENTINCREASE
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_BADEVENTINCREASEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_CORPFOODMODIF
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_CORPFOODMODIFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_HARD
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_HARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The _DESC keys sit beside their short labels, so a screen showing both reads two properties
	/// at the same index.
	/// </summary>
	public static string DIFFICULTY_HARD_DESC
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_HARD_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_HUNTERATTACKDELTADAY
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_HUNTERATTACKDELTADAYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_LOYALTY
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_LOYALTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// With the index at 0 this gives the first entry of DIFFICULTY_NONEOnLanguage; the other
	/// difficulty labels give their own first entries at the same time.
	/// </summary>
	public static string DIFFICULTY_NONE
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_NONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_NORMAL
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_NORMALOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_NORMAL_DESC
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_NORMAL_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_TITLE
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// DIFFICULTY_VERY_HARD and DIFFICULTY_VERYHARD below are distinct properties, each with its
	/// own collection; a translation edit on one does not reach the other.
	/// </summary>
	public static string DIFFICULTY_VERY_HARD
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_VERY_HARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DIFFICULTY_VERYHARD
	{
		get
		{
			return ScriptLocalization.DIFFICULTY_VERYHARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// A confirmation text that is not under the CONFIRM_ prefix above. It is looked up the same
	/// way and is independent of those keys.
	/// </summary>
	public static string DISMISSED_CONFIRM
	{
		get
		{
			return ScriptLocalization.DISMISSED_CONFIRMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Each DISPLAY_MAP_ property returns only its label for the current index. Any map-mode
	/// switching belongs to the caller.
	/// </summary>
	public static string DISPLAY_MAP_ELECTRICITY
	{
		get
		{
			return ScriptLocalization.DISPLAY_MAP_ELECTRICITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DISPLAY_MAP_EVILNESS
	{
		get
		{
			return ScriptLocalization.DISPLAY_MAP_EVILNESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DISPLAY_MAP_LIGHT
	{
		get
		{
			return ScriptLocalization.DISPLAY_MAP_LIGHTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DISPLAY_MAP_PRESTIGE
	{
		get
		{
			return ScriptLocalization.DISPLAY_MAP_PRESTIGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Both DISTRACT_ keys below return plain text. Any duration value would have to be inserted by
	/// the caller, since the getter takes no argument.
	/// </summary>
	public static string DISTRACT_DURATION_VICTIM
	{
		get
		{
			return ScriptLocalization.DISTRACT_DURATION_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string DISTRACT_VICTIM
	{
		get
		{
			return ScriptLocalization.DISTRACT_VICTIMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The EFFECT_ properties from here to the end all follow one rule: the key name plus
	/// OnLanguage names the collection, and the shared index picks the entry.
	/// </summary>
	public static string EFFECT_AFTER
	{
		get
		{
			return ScriptLocalization.EFFECT_AFTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_AGRO
	{
		get
		{
			return ScriptLocalization.EFFECT_AGROOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// ATTRIBUT_ADD, _DIV and _MULT are three separate keys. Choosing which label fits an effect is
	/// done outside these getters, which only return the text.
	/// </summary>
	public static string EFFECT_ATTRIBUT_ADD
	{
		get
		{
			return ScriptLocalization.EFFECT_ATTRIBUT_ADDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_ATTRIBUT_DIV
	{
		get
		{
			return ScriptLocalization.EFFECT_ATTRIBUT_DIVOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_ATTRIBUT_MULT
	{
		get
		{
			return ScriptLocalization.EFFECT_ATTRIBUT_MULTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_BLEED
	{
		get
		{
			return ScriptLocalization.EFFECT_BLEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_BLESS
	{
		get
		{
			return ScriptLocalization.EFFECT_BLESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The two BONUS_ experience keys differ only in their middle word and are stored separately,
	/// so each can be translated on its own.
	/// </summary>
	public static string EFFECT_BONUS_BATTLE_EXPERIENCE
	{
		get
		{
			return ScriptLocalization.EFFECT_BONUS_BATTLE_EXPERIENCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_BONUS_TASK_EXPERIENCE
	{
		get
		{
			return ScriptLocalization.EFFECT_BONUS_TASK_EXPERIENCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// CHANCE_FAILURE and CHANCE_SUCCESS below are independent entries; neither getter derives its
	/// text from the other.
	/// </summary>
	public static string EFFECT_CHANCE_FAILURE
	{
		get
		{
			return ScriptLocalization.EFFECT_CHANCE_FAILUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_CHANCE_SUCCESS
	{
		get
		{
			return ScriptLocalization.EFFECT_CHANCE_SUCCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The CURE_ keys and the CURED_ keys further down are separate sets, so each label can differ
	/// from its past-tense counterpart in every language.
	/// </summary>
	public static string EFFECT_CURE_BLEED
	{
		get
		{
			return ScriptLocalization.EFFECT_CURE_BLEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_CURE_CURSE
	{
		get
		{
			return ScriptLocalization.EFFECT_CURE_CURSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_CURE_POISON
	{
		get
		{
			return ScriptLocalization.EFFECT_CURE_POISONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// With the index at 1 this returns the second entry of EFFECT_CURED_BLEEDOnLanguage,
	/// independent of the EFFECT_CURE_BLEED entry above.
	/// </summary>
	public static string EFFECT_CURED_BLEED
	{
		get
		{
			return ScriptLocalization.EFFECT_CURED_BLEEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string EFFECT_CURED_CURSE
	{
		get
		{
			return ScriptLocalization.EFFECT_CURED_CURSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// This key is CURED_FOOD_POISON, while the matching cure key above is CURE_POISON. The two
	/// names differ, so code pairing them cannot derive one key from the other by adding a suffix.
	/// </summary>
	public static string EFFECT_CURED_FOOD_POISON
	{
		get
		{
			return ScriptLocalization.EFFECT_CURED_FOOD_POISONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}
}
