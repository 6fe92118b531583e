/*
 * Exposes localized text as read-only static string properties, one per key, from IMMUNE_SCARE
 * through MONSTER_DESC_PUMPKIN_HEAD. Every getter reads
 * LocalizationManager.m_iCurrentLanguageIndexIfOneSource and uses it to pick one element from the
 * array whose name is the property name followed by OnLanguage. No property caches its result, so
 * each read follows whatever language index is current at that moment. That index is the only
 * state the getters share. The properties need no particular call order, but the index must fall
 * inside every backing array before any of them is read.
 */
using UnityEngine;
using Newtonsoft.Json;
using I2.Loc;

using UnityEngine.UI;
using TMPro;
using UnityEngine.SceneManagement;

using System.Runtime.CompilerServices;

public static partial class ScriptLocalization
{
	/// <summary>
	/// Worked example: with m_iCurrentLanguageIndexIfOneSource equal to 2 this returns
	/// IMMUNE_SCAREOnLanguage[2], the third entry, and with 0 it returns the first. An index at or
	/// past the array length, or below zero, makes the indexer throw IndexOutOfRangeException.
	/// Nothing here catches that exception, so it reaches the caller.
	/// </summary>
	public static string IMMUNE_SCARE
	{
		// The inner pair of braces only forms a nested statement block with no scope or behavior
		// effect, so the getter is a single indexed read.
		get { {	return IMMUNE_SCAREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// All IMMUNE_ getters use the same index, so they return entries from the same language
	/// position as long as the index does not change between reads.
	/// </summary>
	public static string IMMUNE_SLOWDOWN
	{
		get { {	return IMMUNE_SLOWDOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string IMMUNE_THROWUP
	{
		get { {	return IMMUNE_THROWUPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string IMMUNE_TRAP
	{
		get { {	return IMMUNE_TRAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// There is no setter. To change the text returned here, change the entries of
	/// INCREASE_SEE_DISTANCEOnLanguage. Because nothing is cached, the new value appears on the
	/// next read.
	/// </summary>
	public static string INCREASE_SEE_DISTANCE
	{
		get { {	return INCREASE_SEE_DISTANCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The numbered INTRO_1_CONTROLS_ keys are independent properties with their own arrays. Their
	/// numeric suffixes impose no ordering inside this code, so callers decide the order in which
	/// they are used.
	/// </summary>
	public static string INTRO_1_CONTROLS_01
	{
		get { {	return INTRO_1_CONTROLS_01OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_1_CONTROLS_02
	{
		get { {	return INTRO_1_CONTROLS_02OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_1_CONTROLS_03
	{
		get { {	return INTRO_1_CONTROLS_03OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_1_CONTROLS_04
	{
		get { {	return INTRO_1_CONTROLS_04OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The title reads the index at call time, just as the numbered entries do. A title and its
	/// lines fetched in one pass therefore match in language only if the index stays fixed for that
	/// whole pass.
	/// </summary>
	public static string INTRO_1_CONTROLS_TITLE
	{
		get { {	return INTRO_1_CONTROLS_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// 01a and 01b are two separate keys backed by two arrays. If only one array is too short for
	/// the current index, only that property throws, and the other still returns its entry.
	/// </summary>
	public static string INTRO_2_MONSTERS_01a
	{
		get { {	return INTRO_2_MONSTERS_01aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_01b
	{
		get { {	return INTRO_2_MONSTERS_01bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_02
	{
		get { {	return INTRO_2_MONSTERS_02OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_03
	{
		get { {	return INTRO_2_MONSTERS_03OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_04
	{
		get { {	return INTRO_2_MONSTERS_04OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_05
	{
		get { {	return INTRO_2_MONSTERS_05OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_2_MONSTERS_TITLE
	{
		get { {	return INTRO_2_MONSTERS_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The INTRO_3_BUILDING_ keys follow the same pattern. Supporting another language position
	/// means extending every backing array, including the 01a, 01b, 03a, 03b and 06a to 06c arrays,
	/// because the shared index must land inside each one.
	/// </summary>
	public static string INTRO_3_BUILDING_01a
	{
		get { {	return INTRO_3_BUILDING_01aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_01b
	{
		get { {	return INTRO_3_BUILDING_01bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_02
	{
		get { {	return INTRO_3_BUILDING_02OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_03a
	{
		get { {	return INTRO_3_BUILDING_03aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_03b
	{
		get { {	return INTRO_3_BUILDING_03bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_04
	{
		get { {	return INTRO_3_BUILDING_04OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_05
	{
		get { {	return INTRO_3_BUILDING_05OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_06a
	{
		get { {	return INTRO_3_BUILDING_06aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_06b
	{
		get { {	return INTRO_3_BUILDING_06bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_06c
	{
		get { {	return INTRO_3_BUILDING_06cOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_3_BUILDING_TITLE
	{
		get { {	return INTRO_3_BUILDING_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// A caller that stores the returned string keeps the text of the language that was active when
	/// the property was read. Only a fresh read after the index changes yields the other language.
	/// </summary>
	public static string INTRO_4_KILLING_01a
	{
		get { {	return INTRO_4_KILLING_01aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_01b
	{
		get { {	return INTRO_4_KILLING_01bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_02
	{
		get { {	return INTRO_4_KILLING_02OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_03
	{
		get { {	return INTRO_4_KILLING_03OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_04
	{
		get { {	return INTRO_4_KILLING_04OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_05
	{
		get { {	return INTRO_4_KILLING_05OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_06
	{
		get { {	return INTRO_4_KILLING_06OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_4_KILLING_TITLE
	{
		get { {	return INTRO_4_KILLING_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The mixed-case suffix is part of the key as written. Renaming this property leaves
	/// INTRO_4_KILLING_TITLE_BubbleOnLanguage unchanged, while renaming that array requires
	/// changing this getter, which refers to it by name.
	/// </summary>
	public static string INTRO_4_KILLING_TITLE_Bubble
	{
		get { {	return INTRO_4_KILLING_TITLE_BubbleOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Worked trace: if the index is 1, INTRO_5_THREATS_02a and INTRO_5_THREATS_02b each return
	/// element 1 of their own array, which is the second entry in each.
	/// </summary>
	public static string INTRO_5_THREATS_01
	{
		get { {	return INTRO_5_THREATS_01OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_02a
	{
		get { {	return INTRO_5_THREATS_02aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_02b
	{
		get { {	return INTRO_5_THREATS_02bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_03
	{
		get { {	return INTRO_5_THREATS_03OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_04a
	{
		get { {	return INTRO_5_THREATS_04aOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_04b
	{
		get { {	return INTRO_5_THREATS_04bOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_5_THREATS_TITLE
	{
		get { {	return INTRO_5_THREATS_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Each getter does one read of LocalizationManager.m_iCurrentLanguageIndexIfOneSource and one
	/// array index. No search by key string happens here.
	/// </summary>
	public static string INTRO_BUBBLE_1_NAME
	{
		get { {	return INTRO_BUBBLE_1_NAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_BUBBLE_PROPERTY
	{
		get { {	return INTRO_BUBBLE_PROPERTYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The value is whatever the array holds at that index, and this getter adds no fallback. If
	/// the entry is null or empty, the caller receives it unchanged.
	/// </summary>
	public static string INTRO_DEFAULT_PLAYER_NAME
	{
		get { {	return INTRO_DEFAULT_PLAYER_NAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_INPUT_NAME
	{
		get { {	return INTRO_INPUT_NAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_LETTER
	{
		get { {	return INTRO_LETTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_NEXT
	{
		get { {	return INTRO_NEXTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_SKIP
	{
		get { {	return INTRO_SKIPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_TAKE
	{
		get { {	return INTRO_TAKEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string INTRO_WELCOME
	{
		get { {	return INTRO_WELCOMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// From here the keys leave the INTRO_ range but keep the identical rule: the property name
	/// plus OnLanguage names the backing array, indexed by the same language position.
	/// </summary>
	public static string LIGHT_ZONE
	{
		get { {	return LIGHT_ZONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string LOAD_MAP
	{
		get { {	return LOAD_MAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// LOAD_MAP and LOADING are distinct keys with distinct arrays despite the shared prefix.
	/// Pointing one getter at the other's array would still compile, since both yield strings, but
	/// it would silently return the wrong key's text.
	/// </summary>
	public static string LOADING
	{
		get { {	return LOADINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string LOCK_NEED_RESEARCH
	{
		get { {	return LOCK_NEED_RESEARCHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Each LOYALTY_ getter reads the index independently. A caller that chooses among them must
	/// pick the key first, and the language is applied only at the moment of the read.
	/// </summary>
	public static string LOYALTY_ANGRY
	{
		get { {	return LOYALTY_ANGRYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string LOYALTY_AVERAGE
	{
		get { {	return LOYALTY_AVERAGEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string LOYALTY_ENRAGED
	{
		get { {	return LOYALTY_ENRAGEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string LOYALTY_HAPPY
	{
		get { {	return LOYALTY_HAPPYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Because the class is static, these getters need no instance and no setup call here. Before
	/// reading MAIL_BEFORE_PICKUP or any other key, the only requirement is that its array is
	/// populated and the index is within its bounds.
	/// </summary>
	public static string MAIL_BEFORE_PICKUP
	{
		get { {	return MAIL_BEFORE_PICKUPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIL_IS_CLOSED
	{
		get { {	return MAIL_IS_CLOSEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIL_POSTED
	{
		get { {	return MAIL_POSTEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIN_MENU_DEMO_NEWGAME
	{
		get { {	return MAIN_MENU_DEMO_NEWGAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIN_MENU_DEMO1
	{
		get { {	return MAIN_MENU_DEMO1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIN_MENU_DEMO2
	{
		get { {	return MAIN_MENU_DEMO2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// MAIN_NEW_GAME_SANDBOX does not build on MAIN_NEW_GAME's text despite the shared prefix. It
	/// reads its own array.
	/// </summary>
	public static string MAIN_NEW_GAME
	{
		get { {	return MAIN_NEW_GAMEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MAIN_NEW_GAME_SANDBOX
	{
		get { {	return MAIN_NEW_GAME_SANDBOXOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MANSION_QUALITY
	{
		get { {	return MANSION_QUALITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Any formatting of this text with numbers or placeholders happens outside the getter, which
	/// returns the stored entry as it is.
	/// </summary>
	public static string MANSION_QUALITY_MAX_LEVEL
	{
		get { {	return MANSION_QUALITY_MAX_LEVELOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MANUAL_ACTIVATION
	{
		get { {	return MANUAL_ACTIVATIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The MENU_ keys use the same single-read pattern. With index 0, each of them returns the
	/// first element of its own array.
	/// </summary>
	public static string MENU_ACTION
	{
		get { {	return MENU_ACTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ADD_ZONE_BLOOD
	{
		get { {	return MENU_ADD_ZONE_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ADD_ZONE_FIRE
	{
		get { {	return MENU_ADD_ZONE_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ARCHIVE
	{
		get { {	return MENU_ARCHIVEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// MENU_CANCEL_ACTION_BUILD through MENU_CANCEL_TREE are five separate keys. None of them falls
	/// back to MENU_CANCEL_GENERIC_TOOLTIPS, so each array needs its own entry for every language
	/// position in use.
	/// </summary>
	public static string MENU_CANCEL_ACTION_BUILD
	{
		get { {	return MENU_CANCEL_ACTION_BUILDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CANCEL_GATHERING_RESOURCE
	{
		get { {	return MENU_CANCEL_GATHERING_RESOURCEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CANCEL_GENERIC_TOOLTIPS
	{
		get { {	return MENU_CANCEL_GENERIC_TOOLTIPSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CANCEL_ROCK_GATHERING
	{
		get { {	return MENU_CANCEL_ROCK_GATHERINGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CANCEL_TREE
	{
		get { {	return MENU_CANCEL_TREEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CHOP_WOOD
	{
		get { {	return MENU_CHOP_WOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CLEAN_BLOOD
	{
		get { {	return MENU_CLEAN_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CONSTRUCTION
	{
		get { {	return MENU_CONSTRUCTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_CRYPT
	{
		get { {	return MENU_CRYPTOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_DEMOLISH
	{
		get { {	return MENU_DEMOLISHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// A failure in this getter, such as an index past the end of MENU_DEMOLISH_TOOLTIPSOnLanguage,
	/// does not affect MENU_DEMOLISH, whose array is checked on its own.
	/// </summary>
	public static string MENU_DEMOLISH_TOOLTIPS
	{
		get { {	return MENU_DEMOLISH_TOOLTIPSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ELECTRICITY
	{
		get { {	return MENU_ELECTRICITYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ENERGY
	{
		get { {	return MENU_ENERGYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_EVIL_FINGER
	{
		get { {	return MENU_EVIL_FINGEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_EXTINGUISH_FIRE
	{
		get { {	return MENU_EXTINGUISH_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_FURNITURE
	{
		get { {	return MENU_FURNITUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_MAP
	{
		get { {	return MENU_MAPOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_MONSTER
	{
		get { {	return MENU_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_PICK
	{
		get { {	return MENU_PICKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_PICK_STONE
	{
		get { {	return MENU_PICK_STONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_RANK
	{
		get { {	return MENU_RANKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The ADD and REMOVE zone keys for BLOOD and FIRE are four independent lookups. This code
	/// keeps no pairing between an add key and its remove key.
	/// </summary>
	public static string MENU_REMOVE_ZONE_BLOOD
	{
		get { {	return MENU_REMOVE_ZONE_BLOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_REMOVE_ZONE_FIRE
	{
		get { {	return MENU_REMOVE_ZONE_FIREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_RESEARCH
	{
		get { {	return MENU_RESEARCHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ROOM
	{
		get { {	return MENU_ROOMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_RULES
	{
		get { {	return MENU_RULESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_SELECT_ALL_MONSTER
	{
		get { {	return MENU_SELECT_ALL_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_TRAINING
	{
		get { {	return MENU_TRAININGOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_TRAPS
	{
		get { {	return MENU_TRAPSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MENU_ZONE
	{
		get { {	return MENU_ZONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// No count or plural form is chosen here. MINUTES returns the single entry at the current
	/// index, whatever number a caller pairs it with.
	/// </summary>
	public static string MINUTES
	{
		get { {	return MINUTESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The four MONSTER_ACTION_TARGET_ keys are separate lookups, and nothing here maps a value to
	/// a key. A caller that turns a target kind into text must select the property itself.
	/// </summary>
	public static string MONSTER_ACTION_TARGET_ENNEMY
	{
		get { {	return MONSTER_ACTION_TARGET_ENNEMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_ACTION_TARGET_FRIENDS
	{
		get { {	return MONSTER_ACTION_TARGET_FRIENDSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_ACTION_TARGET_POSITION
	{
		get { {	return MONSTER_ACTION_TARGET_POSITIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_ACTION_TARGET_SELF
	{
		get { {	return MONSTER_ACTION_TARGET_SELFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_ASSIGN_BED
	{
		get { {	return MONSTER_ASSIGN_BEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_ATTACK
	{
		get { {	return MONSTER_ATTACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_BAT
	{
		get { {	return MONSTER_BATOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// Each of the fifteen MONSTER_CAT_ getters, from CLOWN to ZOMBIE, reads one array. For
	/// example, index 1 makes MONSTER_CAT_MEDUSA return MONSTER_CAT_MEDUSAOnLanguage[1].
	/// </summary>
	public static string MONSTER_CAT_CLOWN
	{
		get { {	return MONSTER_CAT_CLOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_DR_FRANKENSTEIN
	{
		get { {	return MONSTER_CAT_DR_FRANKENSTEINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_FRANKENSTEIN_MONSTER
	{
		get { {	return MONSTER_CAT_FRANKENSTEIN_MONSTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_GAZ_MASTER
	{
		get { {	return MONSTER_CAT_GAZ_MASTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_MEDUSA
	{
		get { {	return MONSTER_CAT_MEDUSAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_MUMMY
	{
		get { {	return MONSTER_CAT_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_NOSFERATUS
	{
		get { {	return MONSTER_CAT_NOSFERATUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_PSYCHOPATH
	{
		get { {	return MONSTER_CAT_PSYCHOPATHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_PUMPKIN_HEAD
	{
		get { {	return MONSTER_CAT_PUMPKIN_HEADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_SKELETON
	{
		get { {	return MONSTER_CAT_SKELETONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_SUCCUBUS
	{
		get { {	return MONSTER_CAT_SUCCUBUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_TYRE
	{
		get { {	return MONSTER_CAT_TYREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_VAMPIRE_DRACULA
	{
		get { {	return MONSTER_CAT_VAMPIRE_DRACULAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_WEREWOLF
	{
		get { {	return MONSTER_CAT_WEREWOLFOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CAT_ZOMBIE
	{
		get { {	return MONSTER_CAT_ZOMBIEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CLOSING_DOOR
	{
		get { {	return MONSTER_CLOSING_DOOROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CLOWN_BLOODY_LAUGH
	{
		get { {	return MONSTER_CLOWN_BLOODY_LAUGHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CLOWN_SCARY_JOKE
	{
		get { {	return MONSTER_CLOWN_SCARY_JOKEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CURE_POISON
	{
		get { {	return MONSTER_CURE_POISONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_CURSE
	{
		get { {	return MONSTER_CURSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// The MONSTER_DESC_ keys do not match the MONSTER_CAT_ keys one to one by name.
	/// MONSTER_DESC_DRACULA pairs with MONSTER_CAT_VAMPIRE_DRACULA, and MONSTER_DESC_FREDDY has no
	/// MONSTER_CAT_ counterpart. Code that links a category to its description therefore cannot
	/// derive one key from the other by swapping the prefix.
	/// </summary>
	public static string MONSTER_DESC_CLOWN
	{
		get { {	return MONSTER_DESC_CLOWNOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_DR_FRANKENSTEIN
	{
		get { {	return MONSTER_DESC_DR_FRANKENSTEINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_DRACULA
	{
		get { {	return MONSTER_DESC_DRACULAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_FRANKENSTEIN
	{
		get { {	return MONSTER_DESC_FRANKENSTEINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_FREDDY
	{
		get { {	return MONSTER_DESC_FREDDYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_GAZ_MASTER
	{
		get { {	return MONSTER_DESC_GAZ_MASTEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_MEDUSA
	{
		get { {	return MONSTER_DESC_MEDUSAOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_MUMMY
	{
		get { {	return MONSTER_DESC_MUMMYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_NOSFERATUS
	{
		get { {	return MONSTER_DESC_NOSFERATUSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	public static string MONSTER_DESC_PSYCHOPATH
	{
		get { {	return MONSTER_DESC_PSYCHOPATHOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
	/// <summary>
	/// A new key needs both a getter in this form and a matching OnLanguage array. A getter whose
	/// array name does not exist fails to compile.
	/// </summary>
	public static string MONSTER_DESC_PUMPKIN_HEAD
	{
		get { {	return MONSTER_DESC_PUMPKIN_HEADOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	}
}
