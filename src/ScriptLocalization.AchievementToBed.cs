public static partial class ScriptLocalization
{
	/// <summary>
	/// access text with it i2 term name
	/// </summary>
	public static string Get(string Term, bool FixForRTL = false)
    {
        // Hands the term name and FixForRTL straight to I2's
        // LocalizationManager.GetTermTranslation and returns its result unchanged, so any
        // right-to-left handling is left to I2. Unlike GeTerm and the typed properties below, this
        // path looks up by a string term at run time instead of indexing a table held in this
        // class. Any term name can be asked for this way, including one with no matching property
        // here.
        return I2.Loc.LocalizationManager.GetTermTranslation(Term, FixForRTL);
    }

	/// <summary>
	/// access text with it I2 term Enum
	/// </summary>
	public static string GeTerm(LocalizeEnum eEnum)
    {
        // The try wraps both indexing steps below. A failure in either the enum lookup or the
        // language lookup reaches the same catch.
        try
        {
			// Two-step lookup: Localisation is indexed first by eEnum to reach that term's
			// per-language entries, then by the current language index. For example, with
			// m_iCurrentLanguageIndexIfOneSource at 1, the result is the second entry stored for
			// eEnum. The index is read on every call, so a language switch shows up on the next
			// call without any refresh here.
			string sTerm = Localisation[eEnum][ I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource];
			// Returning inside the try means the empty-string fallback below is reached only after
			// the catch has run.
			return sTerm;
        }
		catch
		{
			// The bare catch takes every exception type. A missing enum key, an out-of-range
			// language index and a null table are therefore all reported the same way, through
			// AssertText with a false condition. The message carries the enum's integer value, not
			// its name, so the number must be matched back to LocalizeEnum to find the term.
			Error.AssertText(false, "Localisation enum not found " + (int)eEnum);
		}
		// Callers get string.Empty instead of an exception whenever the lookup throws. An empty
		// result is therefore ambiguous: it can mean a failed lookup as well as a stored empty
		// translation.
		return string.Empty;
    }

	/// <summary>
	/// Every property from here on follows one pattern: read m_iCurrentLanguageIndexIfOneSource at
	/// the moment of access and index the matching table, named as the property plus OnLanguage.
	/// Nothing is cached, so after a language change the next read returns the new language's text.
	/// For example, index 0 yields ACHIEVEMENT_ALL_RESEARCH_DESCOnLanguage[0]. These getters have
	/// no try/catch, so unlike GeTerm a failing index reaches the caller as an exception, not as an
	/// empty string.
	/// </summary>
	public static string ACHIEVEMENT_ALL_RESEARCH_DESC { get { return ACHIEVEMENT_ALL_RESEARCH_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// A TITLE property and its DESC partner are separate reads that each fetch the language index
	/// themselves. Reading a title and then its description uses whichever language is current at
	/// each read, not one shared snapshot.
	/// </summary>
	public static string ACHIEVEMENT_ALL_RESEARCH_TITLE { get { return ACHIEVEMENT_ALL_RESEARCH_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_COOK_CHEF_DESC { get { return ACHIEVEMENT_COOK_CHEF_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_COOK_CHEF_TITLE { get { return ACHIEVEMENT_COOK_CHEF_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// A property and its table must share the exact same name apart from the OnLanguage suffix.
	/// Renaming one side without the other breaks the getter at compile time.
	/// </summary>
	public static string ACHIEVEMENT_DAY_LEVEL1_DESC { get { return ACHIEVEMENT_DAY_LEVEL1_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_DAY_LEVEL1_TITLE { get { return ACHIEVEMENT_DAY_LEVEL1_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_HOT_DOG_DESC { get { return ACHIEVEMENT_HOT_DOG_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_HOT_DOG_TITLE { get { return ACHIEVEMENT_HOT_DOG_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_HYPNO_VICTIM_DESC { get { return ACHIEVEMENT_HYPNO_VICTIM_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_HYPNO_VICTIM_TITLE { get { return ACHIEVEMENT_HYPNO_VICTIM_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// Numbered suffixes such as LEVEL1 are not derived from a level value. Each one is its own
	/// property over its own table, so callers pick the level by choosing the property.
	/// </summary>
	public static string ACHIEVEMENT_KILL_HEROES_LEVEL1_DESC { get { return ACHIEVEMENT_KILL_HEROES_LEVEL1_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_HEROES_LEVEL1_TITLE { get { return ACHIEVEMENT_KILL_HEROES_LEVEL1_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The LEVEL1, LEVEL2 and LEVEL3 pairs below are three independent property pairs. Adding
	/// another level takes a new TITLE and DESC property plus two new tables filled for each
	/// language index in use.
	/// </summary>
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL1_DESC { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL1_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL1_TITLE { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL1_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL2_DESC { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL2_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL2_TITLE { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL2_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL3_DESC { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL3_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACHIEVEMENT_KILL_VICTIMS_LEVEL3_TITLE { get { return ACHIEVEMENT_KILL_VICTIMS_LEVEL3_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// ACTIVATION_OFF and ACTIVATION_ON read through the same index. A caller choosing between them
	/// by a flag gets text in whichever language is current when it reads.
	/// </summary>
	public static string ACTIVATION_OFF { get { return ACTIVATION_OFFOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ACTIVATION_ON { get { return ACTIVATION_ONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// Each table read here needs an entry at every language index the manager can set. An entry
	/// missing for one language fails only while that language is active, so testing in one
	/// language does not exercise the others.
	/// </summary>
	public static string ADVERT_AD_SELECTED { get { return ADVERT_AD_SELECTEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_ANYONE { get { return ADVERT_ANYONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_BANKER { get { return ADVERT_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_BASE_LOOT { get { return ADVERT_BASE_LOOTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_COST { get { return ADVERT_COSTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DELIVERY_STAGE { get { return ADVERT_DELIVERY_STAGEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// ADVERT_DESC and the ADVERT_DESC_ variants that follow are separate tables. Reading the
	/// general one does not fall back to, or combine with, any of the specific ones.
	/// </summary>
	public static string ADVERT_DESC { get { return ADVERT_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_BANKER { get { return ADVERT_DESC_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_DENTIST { get { return ADVERT_DESC_DENTISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The _1 and _2 variants are distinct tables with no shared storage. Code that picks between
	/// them, for example by a random or stored number, must map that number to a property itself,
	/// since nothing here indexes by variant.
	/// </summary>
	public static string ADVERT_DESC_GEEK_1 { get { return ADVERT_DESC_GEEK_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_GEEK_2 { get { return ADVERT_DESC_GEEK_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_GOTHIC { get { return ADVERT_DESC_GOTHICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_HOTEL { get { return ADVERT_DESC_HOTELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_HOUSE_FOR_RENT { get { return ADVERT_DESC_HOUSE_FOR_RENTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_OLD_PEOPLE { get { return ADVERT_DESC_OLD_PEOPLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_PARTY_1 { get { return ADVERT_DESC_PARTY_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_PARTY_2 { get { return ADVERT_DESC_PARTY_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_STONER { get { return ADVERT_DESC_STONEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_TOURIST_1 { get { return ADVERT_DESC_TOURIST_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_TOURIST_2 { get { return ADVERT_DESC_TOURIST_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ADVERT_DESC_VICTIM_ group follows the same single-index read. Each getter is
	/// independent, so adding or removing one affects no other.
	/// </summary>
	public static string ADVERT_DESC_VICTIM_BANKER { get { return ADVERT_DESC_VICTIM_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_BASIC { get { return ADVERT_DESC_VICTIM_BASICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_DENTIST { get { return ADVERT_DESC_VICTIM_DENTISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_FAMILLY { get { return ADVERT_DESC_VICTIM_FAMILLYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_GEEK { get { return ADVERT_DESC_VICTIM_GEEKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_JOKE { get { return ADVERT_DESC_VICTIM_JOKEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_VICTIM_TOURIST { get { return ADVERT_DESC_VICTIM_TOURISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The lookup is a plain indexer call with no fallback to another language. If the current
	/// language's entry is absent, no default-language text is substituted.
	/// </summary>
	public static string ADVERT_DESC_WIN_LOTERIE_DISHES { get { return ADVERT_DESC_WIN_LOTERIE_DISHESOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_DESC_WIN_LOTERIE_TRAVEL { get { return ADVERT_DESC_WIN_LOTERIE_TRAVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_GEEK { get { return ADVERT_GEEKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_GOTOMAILBOX { get { return ADVERT_GOTOMAILBOXOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_JOCK { get { return ADVERT_JOCKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_LOCKED { get { return ADVERT_LOCKEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_LOCKED_FOR_THIS_DAY { get { return ADVERT_LOCKED_FOR_THIS_DAYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ADVERT_MAIL_ getters read the language index per access. Text built up from several of
	/// them across frames can mix languages if the language changes in between.
	/// </summary>
	public static string ADVERT_MAIL_COLLECTION_MISSED { get { return ADVERT_MAIL_COLLECTION_MISSEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_MAIL_CONFIGURE_AD { get { return ADVERT_MAIL_CONFIGURE_ADOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_MAIL_POSTED { get { return ADVERT_MAIL_POSTEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_MAIL_SEND { get { return ADVERT_MAIL_SENDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_POSSIBLE_LOOT { get { return ADVERT_POSSIBLE_LOOTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_SELECT_ONE { get { return ADVERT_SELECT_ONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TIME_BEFORE_COLLECTION { get { return ADVERT_TIME_BEFORE_COLLECTIONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_BANKER { get { return ADVERT_TITLE_BANKEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_DENTIST { get { return ADVERT_TITLE_DENTISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The getter returns whatever the table holds at that index, with no null check. A null entry
	/// therefore reaches the caller as null, and an empty entry as an empty string.
	/// </summary>
	public static string ADVERT_TITLE_EMPTY { get { return ADVERT_TITLE_EMPTYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_GEEK_1 { get { return ADVERT_TITLE_GEEK_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_GEEK_2 { get { return ADVERT_TITLE_GEEK_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_GOTHIC { get { return ADVERT_TITLE_GOTHICOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_HOTEL { get { return ADVERT_TITLE_HOTELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_HOUSE_FOR_RENT { get { return ADVERT_TITLE_HOUSE_FOR_RENTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_OLD_PEOPLE { get { return ADVERT_TITLE_OLD_PEOPLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_PARTY_1 { get { return ADVERT_TITLE_PARTY_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_PARTY_2 { get { return ADVERT_TITLE_PARTY_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_STONER { get { return ADVERT_TITLE_STONEROnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_TOURIST_1 { get { return ADVERT_TITLE_TOURIST_1OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_TOURIST_2 { get { return ADVERT_TITLE_TOURIST_2OnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The _WIN_ titles pair with the _WIN_ descriptions above only by naming; nothing in this
	/// class links a title to its description.
	/// </summary>
	public static string ADVERT_TITLE_WIN_LOTERIE { get { return ADVERT_TITLE_WIN_LOTERIEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_TITLE_WIN_TRAVEL { get { return ADVERT_TITLE_WIN_TRAVELOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_VICTIMS { get { return ADVERT_VICTIMSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ADVERT_VIRGIN { get { return ADVERT_VIRGINOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ALERT_TEXT_ getters share one rule with every other property: the returned string is the
	/// one stored for the current index, with no formatting, trimming or right-to-left adjustment
	/// applied here.
	/// </summary>
	public static string ALERT_TEXT_ATTACK { get { return ALERT_TEXT_ATTACKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ALERT_TEXT_MONSTER_RAGE { get { return ALERT_TEXT_MONSTER_RAGEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ALERT_TEXT_VICTIMS { get { return ALERT_TEXT_VICTIMSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ATTACK_ properties are plain static getters. Each can be read from any code that sees
	/// this class, as long as the language index and its table are set up before the first read.
	/// </summary>
	public static string ATTACK_BITE { get { return ATTACK_BITEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_BONE { get { return ATTACK_BONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_FREEZE_IN_STONE { get { return ATTACK_FREEZE_IN_STONEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_HEALING_BLESS { get { return ATTACK_HEALING_BLESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_HOLLY_BLESS { get { return ATTACK_HOLLY_BLESSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_PITCHFORK { get { return ATTACK_PITCHFORKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_POISON_BITE { get { return ATTACK_POISON_BITEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_PSYCHO_BITE { get { return ATTACK_PSYCHO_BITEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_PSYCHO_DISARM { get { return ATTACK_PSYCHO_DISARMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACK_WEB { get { return ATTACK_WEBOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ATTACKAI_BEHAVE_ entries come as a general entry plus a _TITLE entry per behaviour. Each
	/// is its own table read, and a missing _TITLE table would fail independently of its sibling.
	/// </summary>
	public static string ATTACKAI_BEHAVE_APPLY_ALL { get { return ATTACKAI_BEHAVE_APPLY_ALLOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_APPLY_ALL_TIPS { get { return ATTACKAI_BEHAVE_APPLY_ALL_TIPSOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_ATTACK { get { return ATTACKAI_BEHAVE_ATTACKOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_ATTACK_TITLE { get { return ATTACKAI_BEHAVE_ATTACK_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_DEFENSE { get { return ATTACKAI_BEHAVE_DEFENSEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_DEFENSE_TITLE { get { return ATTACKAI_BEHAVE_DEFENSE_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_NEUTRAL { get { return ATTACKAI_BEHAVE_NEUTRALOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTACKAI_BEHAVE_NEUTRAL_TITLE { get { return ATTACKAI_BEHAVE_NEUTRAL_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// This getter reads only ATTACKAI_BEHAVE_TITLEOnLanguage. It does not assemble its text from
	/// the per-behaviour titles above.
	/// </summary>
	public static string ATTACKAI_BEHAVE_TITLE { get { return ATTACKAI_BEHAVE_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRACT_VICTIM { get { return ATTRACT_VICTIMOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The ATTRIBUT_ getters return text only. No attribute value is read or computed in this
	/// class.
	/// </summary>
	public static string ATTRIBUT_BLEED { get { return ATTRIBUT_BLEEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_CURSE_BLESS_DESC { get { return ATTRIBUT_CURSE_BLESS_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_DEXTERITY { get { return ATTRIBUT_DEXTERITYOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_DEXTERITY_DESC { get { return ATTRIBUT_DEXTERITY_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The _DESC_CALCUL strings are returned exactly as stored. Any values a caller inserts into
	/// them are filled in outside this class, after the language lookup has already picked the
	/// text.
	/// </summary>
	public static string ATTRIBUT_DEXTERITY_DESC_CALCUL { get { return ATTRIBUT_DEXTERITY_DESC_CALCULOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_ENDURANCE { get { return ATTRIBUT_ENDURANCEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_ENDURANCE_DESC { get { return ATTRIBUT_ENDURANCE_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_ENDURANCE_DESC_CALCUL { get { return ATTRIBUT_ENDURANCE_DESC_CALCULOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_FIRE { get { return ATTRIBUT_FIREOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_INFECT_TRANSFORM_DESC { get { return ATTRIBUT_INFECT_TRANSFORM_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_MIND { get { return ATTRIBUT_MINDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_MIND_DESC { get { return ATTRIBUT_MIND_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_MIND_DESC_CALCUL { get { return ATTRIBUT_MIND_DESC_CALCULOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_POISON { get { return ATTRIBUT_POISONOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// Because every getter reads the same static index, two threads reading while a third changes
	/// the language can get different languages. The getters take no lock.
	/// </summary>
	public static string ATTRIBUT_SEE_DISTANCE { get { return ATTRIBUT_SEE_DISTANCEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_SLOWDOWN { get { return ATTRIBUT_SLOWDOWNOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_STRENGTH { get { return ATTRIBUT_STRENGTHOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_STRENGTH_DESC { get { return ATTRIBUT_STRENGTH_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_STRENGTH_DESC_CALCUL { get { return ATTRIBUT_STRENGTH_DESC_CALCULOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_STUNNED { get { return ATTRIBUT_STUNNEDOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_THROWUP { get { return ATTRIBUT_THROWUPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string ATTRIBUT_TRAP { get { return ATTRIBUT_TRAPOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The property reads one table entry per call. Reading it repeatedly, for example every frame,
	/// repeats the same index read with no cost beyond the indexer itself.
	/// </summary>
	public static string AUTO_SAVE { get { return AUTO_SAVEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The AVERT_PANEL_ entries are separate tables from the ADVERT_ ones, even though the names
	/// are close. Changing one group's text leaves the other untouched.
	/// </summary>
	public static string AVERT_PANEL_DESC { get { return AVERT_PANEL_DESCOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string AVERT_PANEL_TITLE { get { return AVERT_PANEL_TITLEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// The BED_ getters follow the same pattern: the current index selects one entry from the table
	/// with the same name plus OnLanguage.
	/// </summary>
	public static string BED_ASSIGNED_TO { get { return BED_ASSIGNED_TOOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string BED_FREE { get { return BED_FREEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string BED_INCREASE_BLEED_RESIST { get { return BED_INCREASE_BLEED_RESISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	public static string BED_INCREASE_CURSE_RESIST { get { return BED_INCREASE_CURSE_RESISTOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 
	/// <summary>
	/// This is the final generated property. Any new term follows the same shape: a static getter
	/// that indexes its own OnLanguage table by m_iCurrentLanguageIndexIfOneSource.
	/// </summary>
	public static string BED_INCREASE_MAX_LIFE { get { return BED_INCREASE_MAX_LIFEOnLanguage[I2.Loc.LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } } 

}
