public static partial class ScriptLocalization
{
	/// <summary>
	/// A read-only static property that gives the current-language text for this key by indexing
	/// GUI_OBJECT_TITLE_POTION_STOP_FIREOnLanguage with
	/// I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource. Each property below follows
	/// this same two-member pattern: a property plus a companion named with an OnLanguage suffix.
	/// </summary>
	public static string GUI_OBJECT_TITLE_POTION_STOP_FIRE
	{
		get
		{
			// The index field is read again on every get, and this class stores nothing, so a
			// change to that field shows in the very next read. With the field at 0 this returns
			// element 0, and after it becomes 3 the same call returns element 3.
			return ScriptLocalization.GUI_OBJECT_TITLE_POTION_STOP_FIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Every property in this class reads the same index field, so all of them move to a new
	/// language together. No single key can be held on a different language through these getters.
	/// </summary>
	public static string GUI_OBJECT_TITLE_POTION_STOP_POISON
	{
		get
		{
			// Worked example: if m_iCurrentLanguageIndexIfOneSource holds 2, this getter returns
			// GUI_OBJECT_TITLE_POTION_STOP_POISONOnLanguage[2]. The element is chosen only by that
			// position, not by any language name or code.
			return ScriptLocalization.GUI_OBJECT_TITLE_POTION_STOP_POISONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The companion's name is always this property's name with OnLanguage appended. A new key
	/// needs both members with matching names, and renaming one without the other leaves a
	/// reference that does not bind, so the build fails.
	/// </summary>
	public static string GUI_OBJECT_TITLE_POTION_STRENGH
	{
		get
		{
			// There is no setter, so assigning to this property is a compile error. Changing what
			// it returns means changing the companion's element or the shared index, not this
			// property.
			return ScriptLocalization.GUI_OBJECT_TITLE_POTION_STRENGHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Nothing here checks the index against the companion's size. Range handling is left to the
	/// companion's indexer: if it is an array of 4 entries, an index of 4 throws
	/// IndexOutOfRangeException at this line.
	/// </summary>
	public static string GUI_OBJECT_TITLE_POTION_WALKING_SPEED
	{
		get
		{
			// Whatever sits at the chosen position is returned unchanged, including null or an
			// empty string. This getter does not fall back to another language or to the key's
			// name when an element is missing.
			return ScriptLocalization.GUI_OBJECT_TITLE_POTION_WALKING_SPEEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The class is static, so callers read the value as ScriptLocalization.GUI_OBJECT_TITLE_PRESS
	/// with no instance. The class itself cannot be created with new.
	/// </summary>
	public static string GUI_OBJECT_TITLE_PRESS
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_PRESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_PRESS_DESK
	{
		get
		{
			// The ScriptLocalization. prefix names the containing class, so it resolves to the
			// same static member an unqualified name would. It does not reach into any other type.
			return ScriptLocalization.GUI_OBJECT_TITLE_PRESS_DESKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_PROCESSOR
	{
		get
		{
			// The manager is written with its full namespace, I2.Loc.LocalizationManager. That
			// means this getter compiles without a using directive for I2.Loc and does not depend
			// on what other namespaces are imported.
			return ScriptLocalization.GUI_OBJECT_TITLE_PROCESSOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_PUZZLE_BOX
	{
		get
		{
			// Reading the property has no side effect in this code: it loads the index field and
			// performs one indexer access. Calling it repeatedly does not advance or alter the
			// index.
			return ScriptLocalization.GUI_OBJECT_TITLE_PUZZLE_BOXOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_RESEARCH_BENCH_ADVANCED
	{
		get
		{
			// A caller that copies the returned string into its own field keeps the old text after
			// a language switch. Only reading the property again picks up the new index.
			return ScriptLocalization.GUI_OBJECT_TITLE_RESEARCH_BENCH_ADVANCEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_RESEARCH_BENCH_BASIC
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_RESEARCH_BENCH_BASICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_RESEARCH_POINT_ADVANCED
	{
		get
		{
			// Worked example: with the index at 1, GUI_OBJECT_TITLE_RESEARCH_POINT_ADVANCED
			// returns GUI_OBJECT_TITLE_RESEARCH_POINT_ADVANCEDOnLanguage[1]. The neighbouring
			// BASIC property, read at the same moment, returns
			// GUI_OBJECT_TITLE_RESEARCH_POINT_BASICOnLanguage[1].
			return ScriptLocalization.GUI_OBJECT_TITLE_RESEARCH_POINT_ADVANCEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_RESEARCH_POINT_BASIC
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_RESEARCH_POINT_BASICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_RIFLE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_RIFLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_ROAD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_ROADOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_ROCK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_ROCKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_ROTATING_VIRGIN
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_ROTATING_VIRGINOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SCARECORW_HEAD_NECKLACE
	{
		get
		{
			// Callers and the companion member must use this exact identifier,
			// GUI_OBJECT_TITLE_SCARECORW_HEAD_NECKLACE. An identifier spelled any other way does
			// not bind to it and fails to compile.
			return ScriptLocalization.GUI_OBJECT_TITLE_SCARECORW_HEAD_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SHOTGUN
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SHOTGUNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SHRUNKED_HEAD_NECKLACE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SHRUNKED_HEAD_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SKELETON_CHAIR
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SKELETON_CHAIROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SKELETON_LAMP
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SKELETON_LAMPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SKELETON_TABLE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SKELETON_TABLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SMOKER
	{
		get
		{
			// Each read costs one static field load plus one indexer call. A loop that reads this
			// property every frame repeats that lookup every time rather than reusing an earlier
			// result.
			return ScriptLocalization.GUI_OBJECT_TITLE_SMOKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPAM
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPAMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPAM_COMPUTER
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPAM_COMPUTEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPIDER_ATTRACTOR
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPIDER_ATTRACTOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPIDER_NEST
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPIDER_NESTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPIDER_POISON
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPIDER_POISONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SPIDER_THREAD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SPIDER_THREADOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STATUE_MOBILE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STATUE_MOBILEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STONE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STONE_BRICK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STONE_BRICKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OBJECT_TITLE_STORAGE_CHEST_GOLD and GUI_OBJECT_TITLE_STORAGE_GOLD are separate keys with
	/// separate companions. Editing one companion's entries does not change what the other property
	/// returns.
	/// </summary>
	public static string GUI_OBJECT_TITLE_STORAGE_CHEST_GOLD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_CHEST_GOLDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STORAGE_FOOD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_FOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STORAGE_GENERIC
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_GENERICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STORAGE_GOLD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_GOLDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STORAGE_ITEMS
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_ITEMSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_STORAGE_MATERIALS
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_STORAGE_MATERIALSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_SWORD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_SWORDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TANNIC_ROOT_PENDANT
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TANNIC_ROOT_PENDANTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TESLA_COIL
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TESLA_COILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TOE_TAG
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TOE_TAGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TOOTH_FURNITURE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TOOTH_FURNITUREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TOOTH_NECKLACE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TOOTH_NECKLACEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TORCH
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TORCHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAINING_BASIC
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAINING_BASICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAP_PUSHING
	{
		get
		{
			// Every companion must have an entry at each index the manager can set. Any index that
			// one of them lacks affects only the properties that read that companion; the others
			// keep working.
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAP_PUSHINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAP_ROTATING
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAP_ROTATINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAP_ROTATING_BANKER
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAP_ROTATING_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAPS_COCOON
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAPS_COCOONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAPS_POISON
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAPS_POISONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAPS_SAW
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAPS_SAWOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TRAPS_SPIKE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TRAPS_SPIKEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TREE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TREEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TURRET_SKELETON
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TURRET_SKELETONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TV
	{
		get
		{
			// Even for a short key such as GUI_OBJECT_TITLE_TV, the lookup is by position only.
			// Two companions sharing an index value give texts for the same language slot only if
			// their entries are stored in the same order.
			return ScriptLocalization.GUI_OBJECT_TITLE_TVOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_TWO_HEAD_BABY_DUCK_IN_JAR
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_TWO_HEAD_BABY_DUCK_IN_JAROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_VENDING_MACHINE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_VENDING_MACHINEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_VENITIAN_PLAGUE_MASK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_VENITIAN_PLAGUE_MASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_VIDEO_CASETTE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_VIDEO_CASETTEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_VOODOO_DOLL
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_VOODOO_DOLLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_BRICK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_BRICKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_CONCRETE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_CONCRETEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_IRON
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_IRONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_STONE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_STONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_TAPESTRY_BLUE
	{
		get
		{
			// The four tapestry properties differ only in which companion they index. Checking
			// that one of them shows the right language does not prove that the other three
			// companions are filled at that index.
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_TAPESTRY_BLUEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_TAPESTRY_GREEN
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_TAPESTRY_GREENOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_TAPESTRY_RED
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_TAPESTRY_REDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_TAPESTRY_YELLOW
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_TAPESTRY_YELLOWOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_WOOD
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_WOODOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_WOOD_DARK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_WOOD_DARKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WALL_WOOD_LIGHT
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WALL_WOOD_LIGHTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WATCHES_STAND
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WATCHES_STANDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WEAPON_FORK
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WEAPON_FORKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WEB_ON_GROUND
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WEB_ON_GROUNDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WHITE_TILE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WHITE_TILEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WOOD_EVIL
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WOOD_EVILOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WOOD_NORMAL
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WOOD_NORMALOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WOOD_STAKE
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WOOD_STAKEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_OBJECT_TITLE_WORM_IN_JAR
	{
		get
		{
			return ScriptLocalization.GUI_OBJECT_TITLE_WORM_IN_JAROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// GUI_OK follows the same rule as the object titles above it: GUI_OKOnLanguage at the shared
	/// index. For index 0 it returns GUI_OKOnLanguage[0].
	/// </summary>
	public static string GUI_OK
	{
		get
		{
			return ScriptLocalization.GUI_OKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_PRESS_MESSAGE_IN_PROGRESS
	{
		get
		{
			// Because the text comes back as a plain string, any placeholders inside it are not
			// filled here. Filling them is up to the caller that formats the result.
			return ScriptLocalization.GUI_PRESS_MESSAGE_IN_PROGRESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_PRODUCE_ELECTRICITY
	{
		get
		{
			return ScriptLocalization.GUI_PRODUCE_ELECTRICITYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_REFILL
	{
		get
		{
			return ScriptLocalization.GUI_REFILLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_RELOAD
	{
		get
		{
			return ScriptLocalization.GUI_RELOADOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_RESEARCH_DONE
	{
		get
		{
			return ScriptLocalization.GUI_RESEARCH_DONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The three GUI_ROOM_ERROR_ properties each index their own companion. If the index is 5,
	/// GUI_ROOM_ERROR_NEED_DOOR, GUI_ROOM_ERROR_NOT_CLOSED and GUI_ROOM_ERROR_TOO_SMALL each return
	/// element 5 of their own companion.
	/// </summary>
	public static string GUI_ROOM_ERROR_NEED_DOOR
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_ERROR_NEED_DOOROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_ERROR_NOT_CLOSED
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_ERROR_NOT_CLOSEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_ERROR_TOO_SMALL
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_ERROR_TOO_SMALLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_BEDROOM
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_TYPE_BEDROOMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_EXIT
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_TYPE_EXITOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_KITCHEN
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_TYPE_KITCHENOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_NEEDED
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_TYPE_NEEDEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_NONE
	{
		get
		{
			// GUI_ROOM_TYPE_NONE is looked up like every other key. An empty element at the
			// current index is returned as an empty string, not replaced with a default.
			return ScriptLocalization.GUI_ROOM_TYPE_NONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_ROOM_TYPE_VICTIM
	{
		get
		{
			return ScriptLocalization.GUI_ROOM_TYPE_VICTIMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_SETTING
	{
		get
		{
			return ScriptLocalization.GUI_SETTINGOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_SHOP_MARCHAND
	{
		get
		{
			return ScriptLocalization.GUI_SHOP_MARCHANDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_SLEEP_LEVEL
	{
		get
		{
			return ScriptLocalization.GUI_SLEEP_LEVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STAMINA
	{
		get
		{
			return ScriptLocalization.GUI_STAMINAOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_START_ALL_TASK
	{
		get
		{
			// GUI_START_ALL_TASK and GUI_STOP_ALL_TASK differ only in their companion. Swapping
			// the companion names in these two getters would swap their texts, and nothing here
			// would catch it.
			return ScriptLocalization.GUI_START_ALL_TASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STOP_ALL_TASK
	{
		get
		{
			return ScriptLocalization.GUI_STOP_ALL_TASKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STORAGE_CELL_EMPTY
	{
		get
		{
			return ScriptLocalization.GUI_STORAGE_CELL_EMPTYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STORAGE_CELL_FULL
	{
		get
		{
			return ScriptLocalization.GUI_STORAGE_CELL_FULLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STORAGE_FULL
	{
		get
		{
			return ScriptLocalization.GUI_STORAGE_FULLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_STORAGE_SLOT
	{
		get
		{
			return ScriptLocalization.GUI_STORAGE_SLOTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_SWITCH
	{
		get
		{
			return ScriptLocalization.GUI_SWITCHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_DISTRACTED
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_DISTRACTEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_HAPPY_LEVEL
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_HAPPY_LEVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_PRODUCE
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_PRODUCEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_SCARE_FIGHT
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_SCARE_FIGHTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_SCARE_FREZZE
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_SCARE_FREZZEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_SCARE_RUN_AWWAY
	{
		get
		{
			// Callers and the companion must use GUI_VICTIM_SCARE_RUN_AWWAY exactly as written.
			// GUI_VICTIM_SCARE_FREZZE below has the same exact-identifier rule.
			return ScriptLocalization.GUI_VICTIM_SCARE_RUN_AWWAYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_SCARED
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_SCAREDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_VICTIM_SCARED_LEVEL
	{
		get
		{
			return ScriptLocalization.GUI_VICTIM_SCARED_LEVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_WIKI
	{
		get
		{
			return ScriptLocalization.GUI_WIKIOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_WIRE
	{
		get
		{
			return ScriptLocalization.GUI_WIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_WRONG_ROOM_TYPE
	{
		get
		{
			return ScriptLocalization.GUI_WRONG_ROOM_TYPEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string GUI_YES
	{
		get
		{
			// GUI_YES reads GUI_YESOnLanguage at the shared index. Any check of the current index
			// is left to whatever sets
			// I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource.
			return ScriptLocalization.GUI_YESOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string HOURS
	{
		get
		{
			// HOURS has no GUI_ prefix but follows the same rule: it reads HOURSOnLanguage at the
			// shared index. The prefix has no effect on how the lookup works.
			return ScriptLocalization.HOURSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string HYPNOTIZE
	{
		get
		{
			return ScriptLocalization.HYPNOTIZEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// The IMMUNE_ properties that run to the end of the class use the same lookup. IMMUNE_BLEED
	/// returns IMMUNE_BLEEDOnLanguage at the current index, with no handling of its own.
	/// </summary>
	public static string IMMUNE_BLEED
	{
		get
		{
			return ScriptLocalization.IMMUNE_BLEEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string IMMUNE_CURSE
	{
		get
		{
			return ScriptLocalization.IMMUNE_CURSEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string IMMUNE_FIRE
	{
		get
		{
			return ScriptLocalization.IMMUNE_FIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// IMMUNE_GENERIC has its own companion. It is not produced by combining the other IMMUNE_
	/// texts, and changing those entries leaves this one as it is.
	/// </summary>
	public static string IMMUNE_GENERIC
	{
		get
		{
			return ScriptLocalization.IMMUNE_GENERICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	public static string IMMUNE_INFECT_TRANSFORM
	{
		get
		{
			return ScriptLocalization.IMMUNE_INFECT_TRANSFORMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}

	/// <summary>
	/// Last property in the class: IMMUNE_POISON returns IMMUNE_POISONOnLanguage at the shared
	/// index. As everywhere above, it applies no fallback, caching or bounds check of its own.
	/// </summary>
	public static string IMMUNE_POISON
	{
		get
		{
			return ScriptLocalization.IMMUNE_POISONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
		}
	}
}
