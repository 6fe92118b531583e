/*
 * Exposes each game-event text as a read-only static string that returns the entry for the current
 * language every time it is read. Each getter indexes its own collection, named as the property
 * plus the suffix OnLanguage, using LocalizationManager.m_iCurrentLanguageIndexIfOneSource, which
 * is the only state all of them share. Nothing is cached, so a change to that index shows up on
 * the next read of any property. The only order the calls need is that the index already holds a
 * position each collection has. The properties are grouped by event, and a header comment names
 * each group's key prefix.
 */
using UnityEngine;
using I2.Loc;

public static partial class ScriptLocalization
{
	//GAME_EVENT_COFFIN
	public static string GAME_EVENT_COFFIN_REFUSE_ANSWER { get { return GAME_EVENT_COFFIN_REFUSE_ANSWEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// There is no lookup by key string at runtime. The key is fixed by the collection the getter
	/// names, so with index 1 this returns element 1 of GAME_EVENT_COFFIN_TITLEOnLanguage and
	/// nothing else.
	/// </summary>
	public static string GAME_EVENT_COFFIN_TITLE { get { return GAME_EVENT_COFFIN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The property name and its collection name must match letter for letter, ADRESS included. If
	/// one spelling changes without the other, the getter names a member that does not exist and
	/// the class no longer compiles.
	/// </summary>
	public static string GAME_EVENT_COFFIN_WRONG_ADRESS { get { return GAME_EVENT_COFFIN_WRONG_ADRESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_COLONEL_SKELETON_EASY
	public static string GAME_EVENT_COLONEL_SKELETON_EASY_DESCRIPTION { get { return GAME_EVENT_COLONEL_SKELETON_EASY_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// There is no fallback. If the current index is past the end of this collection, the indexer
	/// throws rather than returning another language's text or an empty string.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_EASY_MISSION_SUCCESS { get { return GAME_EVENT_COLONEL_SKELETON_EASY_MISSION_SUCCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Each read goes back to LocalizationManager, so a caller that keeps the returned string keeps
	/// the old language after a switch. It must read the property again to get the new text.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_EASY_TITLE { get { return GAME_EVENT_COLONEL_SKELETON_EASY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_COLONEL_SKELETON_HARD
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_DESCRIPTION { get { return GAME_EVENT_COLONEL_SKELETON_HARD_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The EASY and HARD groups use separate keys with separate collections, and nothing here maps
	/// one to the other. Code that picks a difficulty must also pick the matching property itself.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_FAILURE { get { return GAME_EVENT_COLONEL_SKELETON_HARD_FAILUREOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// REWARD1, REWARD2 and REWARD3 are three independent properties, not an indexed list. A caller
	/// cannot loop over them by number and must name each one.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_REWARD1 { get { return GAME_EVENT_COLONEL_SKELETON_HARD_REWARD1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_REWARD2 { get { return GAME_EVENT_COLONEL_SKELETON_HARD_REWARD2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Adding a REWARD4 would need both a new property and a new
	/// GAME_EVENT_COLONEL_SKELETON_HARD_REWARD4OnLanguage collection, and that collection needs an
	/// entry at every index the language index can take.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_REWARD3 { get { return GAME_EVENT_COLONEL_SKELETON_HARD_REWARD3OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// This reads GAME_EVENT_COLONEL_SKELETON_HARD_SUCESSOnLanguage, spelled exactly as the
	/// property is. Both spellings have to stay the same when either is edited.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_SUCESS { get { return GAME_EVENT_COLONEL_SKELETON_HARD_SUCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Worked example: with index 0 this returns the first entry of
	/// GAME_EVENT_COLONEL_SKELETON_HARD_TITLEOnLanguage, and with index 2 it returns the third.
	/// With index 3 and only three entries, the indexer throws.
	/// </summary>
	public static string GAME_EVENT_COLONEL_SKELETON_HARD_TITLE { get { return GAME_EVENT_COLONEL_SKELETON_HARD_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_COME_BACK
	public static string GAME_EVENT_COME_BACK { get { return GAME_EVENT_COME_BACKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_COMIC_CON
	public static string GAME_EVENT_COMIC_CON_DESCRIPTION { get { return GAME_EVENT_COMIC_CON_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The value is returned as stored, with no null or empty check. An entry stored as null
	/// reaches the caller as null.
	/// </summary>
	public static string GAME_EVENT_COMIC_CON_TITLE { get { return GAME_EVENT_COMIC_CON_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_GHOST
	public static string GAME_EVENT_GHOST_DESCRIPTION { get { return GAME_EVENT_GHOST_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Each GIVE property reads its own collection, and the only thing they share is the language
	/// index. A new option in this group therefore needs a new property and a matching OnLanguage
	/// collection.
	/// </summary>
	public static string GAME_EVENT_GHOST_GIVE_BONES { get { return GAME_EVENT_GHOST_GIVE_BONESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_GIVE_BRAIN { get { return GAME_EVENT_GHOST_GIVE_BRAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_GIVE_GOLD { get { return GAME_EVENT_GHOST_GIVE_GOLDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_GIVE_WOOD { get { return GAME_EVENT_GHOST_GIVE_WOODOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// CASETTE is part of the key as written, and the collection name carries the same spelling.
	/// </summary>
	public static string GAME_EVENT_GHOST_PLAY_AUDIO_CASETTE { get { return GAME_EVENT_GHOST_PLAY_AUDIO_CASETTEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_REWARD { get { return GAME_EVENT_GHOST_REWARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The RIGHT_ANSWEAR_GIVEN properties are separate keys from the GIVE properties above. Reading
	/// one does not read or change the other.
	/// </summary>
	public static string GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BONES { get { return GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BONESOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BRAIN { get { return GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_BRAINOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_GOLD { get { return GAME_EVENT_GHOST_RIGHT_ANSWEAR_GIVEN_GOLDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_GHOST_TITLE { get { return GAME_EVENT_GHOST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The getter is computed and has no setter, so this text cannot be reassigned through the
	/// property. The text can only change through the contents of its collection or through the
	/// language index.
	/// </summary>
	public static string GAME_EVENT_GHOST_WRONG_ANSWEAR { get { return GAME_EVENT_GHOST_WRONG_ANSWEAROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_HACKER
	public static string GAME_EVENT_HACKER_CHOICE_1 { get { return GAME_EVENT_HACKER_CHOICE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// CHOICE_1 and CHOICE_2 resolve through separate collections with the same index. If one
	/// collection is shorter than the other, an index that works for CHOICE_1 can throw for
	/// CHOICE_2.
	/// </summary>
	public static string GAME_EVENT_HACKER_CHOICE_2 { get { return GAME_EVENT_HACKER_CHOICE_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HACKER_DESC { get { return GAME_EVENT_HACKER_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HACKER_DONE { get { return GAME_EVENT_HACKER_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Every property in this group indexes with the same static value, so all of them change
	/// language together. No property here can be pinned to a different language from the others.
	/// </summary>
	public static string GAME_EVENT_HACKER_TITLE { get { return GAME_EVENT_HACKER_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_HITMAN
	public static string GAME_EVENT_HITMAN_CHOICE_1 { get { return GAME_EVENT_HITMAN_CHOICE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Works the same way as the HACKER choices: the CHOICE_2 text comes from
	/// GAME_EVENT_HITMAN_CHOICE_2OnLanguage at the current index, and no choice number is computed.
	/// </summary>
	public static string GAME_EVENT_HITMAN_CHOICE_2 { get { return GAME_EVENT_HITMAN_CHOICE_2OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HITMAN_DESC { get { return GAME_EVENT_HITMAN_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HITMAN_DONE { get { return GAME_EVENT_HITMAN_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Worked example: if m_iCurrentLanguageIndexIfOneSource is 4, this returns element 4 of
	/// GAME_EVENT_HITMAN_TITLEOnLanguage, which is the fifth entry.
	/// </summary>
	public static string GAME_EVENT_HITMAN_TITLE { get { return GAME_EVENT_HITMAN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_HUNTER
	public static string GAME_EVENT_HUNTER_GROUP_1_TEMPLAR_TITLE { get { return GAME_EVENT_HUNTER_GROUP_1_TEMPLAR_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The HUNTER titles differ only in their key, and each one is a fixed lookup. Nothing in these
	/// getters reads the numbers or words inside the name, so the key text carries no logic here.
	/// </summary>
	public static string GAME_EVENT_HUNTER_GROUP_1_VILLAGER_UNARMED_TITLE { get { return GAME_EVENT_HUNTER_GROUP_1_VILLAGER_UNARMED_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_PROTECT_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_PROTECT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_REDNECK_BAT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_REDNECK_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_REDNECK_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_1GOLF_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_1GOLF_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_SURVIVOR_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_1SHIELD_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_1SHIELD_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// NOSHIELD_1PRIEST and the NOSHIELD_1SHIELD_1PRIEST key below are distinct properties with
	/// distinct collections, even though their names overlap.
	/// </summary>
	public static string GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1PRIEST_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1PRIEST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1SHIELD_1PRIEST_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_TEMPLAR_NOSHIELD_1SHIELD_1PRIEST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_VILLAGER_ARMED_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_VILLAGER_ARMED_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_2_VILLAGER_UNARMED_TITLE { get { return GAME_EVENT_HUNTER_GROUP_2_VILLAGER_UNARMED_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_3_REDNECK_DYNAMIT_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_REDNECK_DYNAMIT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_3_REDNECK_PROTECT_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_REDNECK_PROTECT_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_3_REDNECK_SHOTGUN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_REDNECK_SHOTGUN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Long keys such as this one are read exactly like short ones: one static index into the
	/// collection whose name is this key plus OnLanguage.
	/// </summary>
	public static string GAME_EVENT_HUNTER_GROUP_3_SURVIVOR_GOLF_2BAT_1HELMET_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_SURVIVOR_GOLF_2BAT_1HELMET_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_1PRIEST_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_1PRIEST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_2PRIEST_TITLE { get { return GAME_EVENT_HUNTER_GROUP_3_TEMPLAR_SHIELD_2PRIEST_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_4_SURVIVOR_2BAT_DISK_GOLF_TITLE { get { return GAME_EVENT_HUNTER_GROUP_4_SURVIVOR_2BAT_DISK_GOLF_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2BAT_3SHOTGUN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2BAT_3SHOTGUN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2SHOTGUN_BAT_GOLF_TITLE { get { return GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_2SHOTGUN_BAT_GOLF_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// HLEMENT is part of this key as written, and the backing collection must carry the same
	/// spelling.
	/// </summary>
	public static string GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_BAT_DISK_GOLF_HAND_HLEMENT_SHOTGUN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_5_SURVIVOR_BAT_DISK_GOLF_HAND_HLEMENT_SHOTGUN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_ASH_2_SURVIVOR_KNIFE_SHOTGUN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_ASH_2_SURVIVOR_KNIFE_SHOTGUN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_ASH_TITLE { get { return GAME_EVENT_HUNTER_GROUP_ASH_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_GINNY_SURVIVOR_REDNECK_TITLE { get { return GAME_EVENT_HUNTER_GROUP_GINNY_SURVIVOR_REDNECK_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_GINNY_TITLE { get { return GAME_EVENT_HUNTER_GROUP_GINNY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_LAURIE_SURVIVOR_GUN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_LAURIE_SURVIVOR_GUN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_LAURIE_TITLE { get { return GAME_EVENT_HUNTER_GROUP_LAURIE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_HUNTER_GROUP_POLICEMAN_TITLE { get { return GAME_EVENT_HUNTER_GROUP_POLICEMAN_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// This is the last HUNTER key. A new hunter title is added by declaring another property of
	/// this form and its collection, because nothing enumerates the group.
	/// </summary>
	public static string GAME_EVENT_HUNTER_GROUP_VANHELSING_PRIESTKILL_TITLE { get { return GAME_EVENT_HUNTER_GROUP_VANHELSING_PRIESTKILL_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_LOOT_BOX
	public static string GAME_EVENT_LOOT_BOX_BUY { get { return GAME_EVENT_LOOT_BOX_BUYOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// BUY, DESC, OPEN and TITLE each read their own collection. A caller that shows several of
	/// them reads the language index once per property.
	/// </summary>
	public static string GAME_EVENT_LOOT_BOX_DESC { get { return GAME_EVENT_LOOT_BOX_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_LOOT_BOX_OPEN { get { return GAME_EVENT_LOOT_BOX_OPENOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_LOOT_BOX_TITLE { get { return GAME_EVENT_LOOT_BOX_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_MONSTER_TREE
	public static string GAME_EVENT_MONSTER_TREE_DESCRIPTION { get { return GAME_EVENT_MONSTER_TREE_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The getter does no formatting. Any placeholders in the stored text stay as they are until
	/// the caller fills them in.
	/// </summary>
	public static string GAME_EVENT_MONSTER_TREE_TITLE { get { return GAME_EVENT_MONSTER_TREE_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_NECROMANCER
	public static string GAME_EVENT_NECROMANCER_CAME_LATER { get { return GAME_EVENT_NECROMANCER_CAME_LATEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// This getter is like every other one. It selects nothing by game state and returns the stored
	/// text for the current language index.
	/// </summary>
	public static string GAME_EVENT_NECROMANCER_CHOICE_1 { get { return GAME_EVENT_NECROMANCER_CHOICE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_NECROMANCER_DESC { get { return GAME_EVENT_NECROMANCER_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_NECROMANCER_DONE { get { return GAME_EVENT_NECROMANCER_DONEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// LATER and LATER_OK are separate keys. Reading one never triggers a read of the other.
	/// </summary>
	public static string GAME_EVENT_NECROMANCER_LATER { get { return GAME_EVENT_NECROMANCER_LATEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_NECROMANCER_LATER_OK { get { return GAME_EVENT_NECROMANCER_LATER_OKOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_NECROMANCER_TITLE { get { return GAME_EVENT_NECROMANCER_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_NOT_INTERESTED
	public static string GAME_EVENT_NOT_INTERESTED { get { return GAME_EVENT_NOT_INTERESTEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_RAIN
	public static string GAME_EVENT_RAIN_EASY_TITLE { get { return GAME_EVENT_RAIN_EASY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The EASY and HARD rain titles share one index value, so for index 1 they return element 1 of
	/// their own collections.
	/// </summary>
	public static string GAME_EVENT_RAIN_HARD_TITLE { get { return GAME_EVENT_RAIN_HARD_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_ROAD_BLOCK
	public static string GAME_EVENT_ROAD_BLOCK_DESC { get { return GAME_EVENT_ROAD_BLOCK_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// There is no bounds check here. An index that is negative or at least the collection's length
	/// makes the indexer throw.
	/// </summary>
	public static string GAME_EVENT_ROAD_BLOCK_TITLE { get { return GAME_EVENT_ROAD_BLOCK_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_SALES
	public static string GAME_EVENT_SALES_DESCRIPTION { get { return GAME_EVENT_SALES_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Two strings make up this group, and each is fetched separately with the same current index.
	/// </summary>
	public static string GAME_EVENT_SALES_TITLE { get { return GAME_EVENT_SALES_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_SEND_MONSTER
	public static string GAME_EVENT_SEND_MONSTER_CHOOSE { get { return GAME_EVENT_SEND_MONSTER_CHOOSEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// CHOOSE_ANOTHER is its own key, not CHOOSE with a suffix applied at runtime. It has its own
	/// collection.
	/// </summary>
	public static string GAME_EVENT_SEND_MONSTER_CHOOSE_ANOTHER { get { return GAME_EVENT_SEND_MONSTER_CHOOSE_ANOTHEROnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_SEND_MONSTER_CONFIRM { get { return GAME_EVENT_SEND_MONSTER_CONFIRMOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// The text is returned as stored, and any counts shown with it are supplied by the caller.
	/// </summary>
	public static string GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERS { get { return GAME_EVENT_SEND_MONSTER_NOT_ENOUGH_MONSTERSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_STORM
	public static string GAME_EVENT_STORM_DESC { get { return GAME_EVENT_STORM_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// STORM_DESC and STORM_TITLE share only the language index. Editing one collection leaves the
	/// other unchanged.
	/// </summary>
	public static string GAME_EVENT_STORM_TITLE { get { return GAME_EVENT_STORM_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_TOMB_RIDER
	public static string GAME_EVENT_TOMB_RIDER_DESCRIPTION { get { return GAME_EVENT_TOMB_RIDER_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// FAILURE_AVOIDED and FAILURE_UNAVOIDED below are independent keys. The getter does not pick
	/// between outcomes; the caller names the one it needs.
	/// </summary>
	public static string GAME_EVENT_TOMB_RIDER_FAILURE_AVOIDED { get { return GAME_EVENT_TOMB_RIDER_FAILURE_AVOIDEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_TOMB_RIDER_FAILURE_UNAVOIDED { get { return GAME_EVENT_TOMB_RIDER_FAILURE_UNAVOIDEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_TOMB_RIDER_REWARD { get { return GAME_EVENT_TOMB_RIDER_REWARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_TOMB_RIDER_SUCCESS { get { return GAME_EVENT_TOMB_RIDER_SUCCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Worked example: with index 0 this returns element 0 of
	/// GAME_EVENT_TOMB_RIDER_TITLEOnLanguage.
	/// </summary>
	public static string GAME_EVENT_TOMB_RIDER_TITLE { get { return GAME_EVENT_TOMB_RIDER_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_UNDERTAKER
	public static string GAME_EVENT_UNDERTAKER_CHOICE_1 { get { return GAME_EVENT_UNDERTAKER_CHOICE_1OnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// CHOOSEN is spelled this way in both the property and its collection, and the two must stay
	/// identical.
	/// </summary>
	public static string GAME_EVENT_UNDERTAKER_CHOOSEN { get { return GAME_EVENT_UNDERTAKER_CHOOSENOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_UNDERTAKER_DESC { get { return GAME_EVENT_UNDERTAKER_DESCOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Like the rest of this class, this getter holds no state of its own. It reads the shared
	/// static index on each call.
	/// </summary>
	public static string GAME_EVENT_UNDERTAKER_TITLE { get { return GAME_EVENT_UNDERTAKER_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }

	//GAME_EVENT_VILLAGE_PARTY
	public static string GAME_EVENT_VILLAGE_PARTY_DESCRIPTION { get { return GAME_EVENT_VILLAGE_PARTY_DESCRIPTIONOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// Unlike the TOMB_RIDER group, this group has no FAILURE_AVOIDED property, so only the
	/// unavoided text can be read here.
	/// </summary>
	public static string GAME_EVENT_VILLAGE_PARTY_FAILURE_UNAVOIDED { get { return GAME_EVENT_VILLAGE_PARTY_FAILURE_UNAVOIDEDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_VILLAGE_PARTY_REWARD { get { return GAME_EVENT_VILLAGE_PARTY_REWARDOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// SUCCES_DISGUISE and SUCCESS below are two separate keys with separate collections, despite
	/// their similar names.
	/// </summary>
	public static string GAME_EVENT_VILLAGE_PARTY_SUCCES_DISGUISE { get { return GAME_EVENT_VILLAGE_PARTY_SUCCES_DISGUISEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	public static string GAME_EVENT_VILLAGE_PARTY_SUCCESS { get { return GAME_EVENT_VILLAGE_PARTY_SUCCESSOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
	/// <summary>
	/// This is the last property. It resolves the same way as every other getter, so a valid
	/// language index is all it needs.
	/// </summary>
	public static string GAME_EVENT_VILLAGE_PARTY_TITLE { get { return GAME_EVENT_VILLAGE_PARTY_TITLEOnLanguage[LocalizationManager.m_iCurrentLanguageIndexIfOneSource]; } }
}
