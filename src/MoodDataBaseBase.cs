/*
 * Builds one fixed lookup table that maps each mood event type to a MoodDataBaseRow, filled by the
 * private constructor when the static Instance field is initialized. Every row gets six arguments
 * in the same order: a list of other event types, a list of floats, an int, a float, a second
 * float list and a list of localization keys. Related events are grouped by naming each other in
 * the first list. In every row the first float list, the second float list and the key list have
 * equal lengths. Callers read the table through Instance.Rows, and nothing in this class changes
 * rows after construction.
 */
using System.Collections.Generic;
public class MoodDataBaseBase {
	/// <summary>
	/// Set by a static field initializer, so the table is built during type initialization, before
	/// Instance can be read. If any Add below threw, type initialization would fail and every later
	/// use of the class would throw TypeInitializationException. The constructor is private, so
	/// this is the only instance the class makes.
	/// </summary>
	public static MoodDataBaseBase Instance = new MoodDataBaseBase();
	public static EnumComparer<MoodEventType> comparerMoodEventType = new EnumComparer<MoodEventType>();
	/// <summary>
	/// Dictionary.Add throws on a repeated key, so each event type may appear in at most one
	/// Rows.Add below. An event type with no entry has no row: the indexer throws
	/// KeyNotFoundException for it, while TryGetValue returns false.
	/// </summary>
	public Dictionary <MoodEventType, MoodDataBaseRow> Rows = new Dictionary<MoodEventType, MoodDataBaseRow>(comparerMoodEventType);
	/// <summary>
	/// Only this constructor adds rows, so adding or retuning an event means editing one Rows.Add
	/// line. Keep the three per-row lists the same length as the existing rows do.
	/// </summary>
	private MoodDataBaseBase()
	{
		// The three hunger rows each list the other two hunger events plus MOOD_FOOD_OK. They step
		// down by 20 per level (-20f, -40f, -60f), each with a single -1f as the fifth argument.
		Rows.Add(MoodEventType.MOOD_FOOD_HUNGRY, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_FOOD_VERY_HUNGRY, MoodEventType.MOOD_FOOD_STARVING, MoodEventType.MOOD_FOOD_OK},new List<float>{-20f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_FOOD_HUNGRY_INFO}));
		Rows.Add(MoodEventType.MOOD_FOOD_VERY_HUNGRY, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_FOOD_HUNGRY, MoodEventType.MOOD_FOOD_STARVING, MoodEventType.MOOD_FOOD_OK},new List<float>{-40f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_FOOD_VERY_HUNGRY_INFO}));
		Rows.Add(MoodEventType.MOOD_FOOD_STARVING, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_FOOD_VERY_HUNGRY, MoodEventType.MOOD_FOOD_HUNGRY, MoodEventType.MOOD_FOOD_OK},new List<float>{-60f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_FOOD_STARVING_INFO}));
		// This row and the next four list only NO_EVENT, not an empty list, as their related
		// event. Each carries one value with a positive fifth argument; here that is 10f with 1f,
		// and rotten food below pairs -5f with 2f.
		Rows.Add(MoodEventType.MOOD_FOOD_COOKED_MEAL, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{10f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_FOOD_COOKED_MEAL_INFO}));
		Rows.Add(MoodEventType.MOOD_FOOD_EAT_FUNNY_MUSHROOM, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{10f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_FOOD_EAT_FUNNY_MUSHROOM_INFO}));
		Rows.Add(MoodEventType.MOOD_EAT_ROTTEN_FOOD, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-5f},0,1f,new List<float>{2f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EAT_ROTTEN_FOOD_INFO}));
		Rows.Add(MoodEventType.MOOD_EAT_WITHOUT_TABLE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-2f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EAT_WITHOUT_TABLE_INFO}));
		Rows.Add(MoodEventType.MOOD_EAT_RAW_FOOD, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-1f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EAT_RAW_FOOD_INFO}));
		// A four-entry row. Because the lists have equal lengths, index i in one list has a
		// partner at index i in the others. For example, index 2 holds -20f, 2f and
		// MOOD_NOT_ENOUGH_SLEEP_INFO_2, and indices 0 and 1 share the INFO_1 key.
		Rows.Add(MoodEventType.MOOD_NOT_ENOUGH_SLEEP, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_ENOUGH_SLEEP},new List<float>{-2f,-10f,-20f,-25f},0,1f,new List<float>{0.1f,0.5f,2f,-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_NOT_ENOUGH_SLEEP_INFO_1,LocalizeEnum.MOOD_NOT_ENOUGH_SLEEP_INFO_1,LocalizeEnum.MOOD_NOT_ENOUGH_SLEEP_INFO_2,LocalizeEnum.MOOD_NOT_ENOUGH_SLEEP_INFO_3}));
		Rows.Add(MoodEventType.MOOD_SLEEP_ON_GOOD_BED, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{2f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SLEEP_ON_GOOD_BED_INFO}));
		Rows.Add(MoodEventType.MOOD_SLEEP_ROOM_CROWDED, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-5f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SLEEP_ROOM_CROWDED_INFO}));
		Rows.Add(MoodEventType.MOOD_SLEEP_WAKE_UP_FORCED, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-5f},0,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SLEEP_WAKE_UP_FORCED_INFO}));
		// The first value here is 0f yet still has a real text key, unlike the prestige and
		// evilness rows, which pair a leading 0f with NO_TEXT. All four entries use the same key.
		Rows.Add(MoodEventType.MOOD_SLEEP_ON_FLOOR, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_SLEEP_ON_BED},new List<float>{0f,-5f,-10f,-20f},0,1f,new List<float>{5f,15f,15f,-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SLEEP_ON_GROUND_INFO,LocalizeEnum.MOOD_SLEEP_ON_GROUND_INFO,LocalizeEnum.MOOD_SLEEP_ON_GROUND_INFO,LocalizeEnum.MOOD_SLEEP_ON_GROUND_INFO}));
		// Values fall from 60f to 30f while the fifth argument runs 10f, 10f, 15f, then -1f. Every
		// row with more than one entry ends its second float list with -1f.
		Rows.Add(MoodEventType.MOOD_NEWLY_HIRE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{60f,50f,40f,30f},0,1f,new List<float>{10f,10f,15f,-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_NEWLY_HIRE_INFO_1,LocalizeEnum.MOOD_NEWLY_HIRE_INFO_2,LocalizeEnum.MOOD_NEWLY_HIRE_INFO_3,LocalizeEnum.MOOD_NEWLY_HIRE_INFO_4}));
		// Each of the five prestige rows lists the other four prestige events. WORST and BAD open
		// with 0f paired with LocalizeEnum.NO_TEXT and 20f before their negative values.
		Rows.Add(MoodEventType.MOOD_WORST_PRESTIGE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_BAD_PRESTIGE, MoodEventType.MOOD_OK_PRESTIGE, MoodEventType.MOOD_GOOD_PRESTIGE, MoodEventType.MOOD_NEUTRAL_PRESTIGE},new List<float>{0f,-4f,-7f,-10f},0,1f,new List<float>{20f,15f,15f,-1f},new List<LocalizeEnum>{LocalizeEnum.NO_TEXT,LocalizeEnum.MOOD_WORST_PRESTIGE_INFO_1,LocalizeEnum.MOOD_WORST_PRESTIGE_INFO_2,LocalizeEnum.MOOD_WORST_PRESTIGE_INFO_3}));
		// Two entries: 0f for 20f with no text, then -3f with the closing -1f.
		Rows.Add(MoodEventType.MOOD_BAD_PRESTIGE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_WORST_PRESTIGE, MoodEventType.MOOD_OK_PRESTIGE, MoodEventType.MOOD_GOOD_PRESTIGE, MoodEventType.MOOD_NEUTRAL_PRESTIGE},new List<float>{0f,-3f},0,1f,new List<float>{20f,-1f},new List<LocalizeEnum>{LocalizeEnum.NO_TEXT,LocalizeEnum.MOOD_BAD_PRESTIGE_INFO}));
		// The only entry is 0f with NO_TEXT, so this row carries no value and no text. The neutral
		// evilness row below has the same shape.
		Rows.Add(MoodEventType.MOOD_NEUTRAL_PRESTIGE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_BAD_PRESTIGE, MoodEventType.MOOD_OK_PRESTIGE, MoodEventType.MOOD_GOOD_PRESTIGE, MoodEventType.MOOD_WORST_PRESTIGE},new List<float>{0f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.NO_TEXT}));
		// OK and GOOD prestige are single positive entries (2f and 10f), each with -1f.
		Rows.Add(MoodEventType.MOOD_OK_PRESTIGE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_WORST_PRESTIGE, MoodEventType.MOOD_BAD_PRESTIGE, MoodEventType.MOOD_GOOD_PRESTIGE, MoodEventType.MOOD_NEUTRAL_PRESTIGE},new List<float>{2f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_OK_PRESTIGE_INFO}));
		Rows.Add(MoodEventType.MOOD_GOOD_PRESTIGE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_WORST_PRESTIGE, MoodEventType.MOOD_BAD_PRESTIGE, MoodEventType.MOOD_OK_PRESTIGE, MoodEventType.MOOD_NEUTRAL_PRESTIGE},new List<float>{10f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_GOOD_PRESTIGE_INFO}));
		// Each of the four evilness rows lists the other three evilness events. BAD follows the
		// BAD_PRESTIGE shape: 0f then -4f, paired with 40f then -1f, and NO_TEXT then its info
		// key.
		Rows.Add(MoodEventType.MOOD_BAD_EVILNESS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NEUTRAL_EVILNESS, MoodEventType.MOOD_OK_EVILNESS, MoodEventType.MOOD_GOOD_EVILNESS},new List<float>{0f,-4f},0,1f,new List<float>{40f,-1f},new List<LocalizeEnum>{LocalizeEnum.NO_TEXT,LocalizeEnum.MOOD_BAD_EVILNESS_INFO}));
		Rows.Add(MoodEventType.MOOD_NEUTRAL_EVILNESS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_BAD_EVILNESS, MoodEventType.MOOD_OK_EVILNESS, MoodEventType.MOOD_GOOD_EVILNESS},new List<float>{0f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.NO_TEXT}));
		// OK and GOOD evilness are single entries of 2f and 15f, each with -1f.
		Rows.Add(MoodEventType.MOOD_OK_EVILNESS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NEUTRAL_EVILNESS, MoodEventType.MOOD_BAD_EVILNESS, MoodEventType.MOOD_GOOD_EVILNESS},new List<float>{2f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_OK_EVILNESS_INFO}));
		Rows.Add(MoodEventType.MOOD_GOOD_EVILNESS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NEUTRAL_EVILNESS, MoodEventType.MOOD_BAD_EVILNESS, MoodEventType.MOOD_OK_EVILNESS},new List<float>{15f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_GOOD_EVILNESS_INFO}));
		// The four trait rows list NO_EVENT, carry one value each (5f, 2f, -4f, -8f) and use -1f
		// as the fifth argument.
		Rows.Add(MoodEventType.MOOD_TRAITS_EASY_GOING, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{5f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_TRAITS_EASY_GOING}));
		Rows.Add(MoodEventType.MOOD_TRAITS_RELAXED, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{2f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_TRAITS_RELAXED}));
		Rows.Add(MoodEventType.MOOD_TRAITS_STRESSED, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-4f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_TRAITS_STRESSED}));
		Rows.Add(MoodEventType.MOOD_TRAITS_SMART_ASS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-8f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_TRAITS_SMART_ASS_INFO}));
		// From here the kill and witness rows pass 2 as the third argument, where most rows above
		// pass 0. Their fifth argument is positive, ranging from 1f to 10f.
		Rows.Add(MoodEventType.MOOD_KILL_VICTIM, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{2f},2,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_KILL_VICTIM_INFO}));
		Rows.Add(MoodEventType.MOOD_KILL_HUNTER, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{20f},2,1f,new List<float>{10f},new List<LocalizeEnum>{LocalizeEnum.MOOD_KILL_HUNTER_INFO}));
		Rows.Add(MoodEventType.MOOD_SAW_VICTIM_DIE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{1f},2,1f,new List<float>{1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SAW_VICTIM_DIE_INFO}));
		Rows.Add(MoodEventType.MOOD_SAW_HUNTER_DIE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{5f},2,1f,new List<float>{5f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SAW_HUNTER_DIE_INFO}));
		// This is the only row whose fourth argument is 0.5f; every other row passes 1f.
		Rows.Add(MoodEventType.MOOD_SAW_MONSTER_DIE, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-10f},2,0.5f,new List<float>{10f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SAW_MONSTER_DIE_INFO}));
		Rows.Add(MoodEventType.MOOD_CUT_MONSTER_FOR_FOOD, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-3f},2,1f,new List<float>{4f},new List<LocalizeEnum>{LocalizeEnum.MOOD_CUT_MONSTER_FOR_FOOD_INFO}));
		// Each hurt row lists MOOD_NOT_HURT and the other hurt event. HURT doubles SLIGHTLY_HURT's
		// first two values (-10f vs -5f, -20f vs -10f) and ends at -40f against -15f. Both share
		// the fifth list 1f, 5f, -1f.
		Rows.Add(MoodEventType.MOOD_SLIGHTLY_HURT, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NOT_HURT, MoodEventType.MOOD_HURT},new List<float>{-5f,-10f,-15f},0,1f,new List<float>{1f,5f,-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SLIGHTLY_HURT_INFO_1,LocalizeEnum.MOOD_SLIGHTLY_HURT_INFO_2,LocalizeEnum.MOOD_SLIGHTLY_HURT_INFO_3}));
		Rows.Add(MoodEventType.MOOD_HURT, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NOT_HURT, MoodEventType.MOOD_SLIGHTLY_HURT},new List<float>{-10f,-20f,-40f},0,1f,new List<float>{1f,5f,-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_HURT_INFO_1,LocalizeEnum.MOOD_HURT_INFO_2,LocalizeEnum.MOOD_HURT_INFO_3}));
		// Each of the three team-composition rows lists the other two. Their single values are 4f,
		// 6f and -2f, each with -1f.
		Rows.Add(MoodEventType.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM, MoodEventType.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM},new List<float>{4f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM_INFO}));
		Rows.Add(MoodEventType.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM, MoodEventType.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM},new List<float>{6f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM_INFO}));
		Rows.Add(MoodEventType.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_ONE_MONSTER_SAME_TYPE_IN_TEAM, MoodEventType.MOOD_OTHER_MONSTERS_SAME_TYPE_IN_TEAM},new List<float>{-2f},0,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_NOT_MONSTER_SAME_TYPE_IN_TEAM_INFO}));
		// The equipment rows also pass 2 as the third argument but use -1f as the fifth. Their
		// values are 10f, 20f and -10f.
		Rows.Add(MoodEventType.MOOD_EQUIPEMENT_BOOST_1, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{10f},2,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EQUIPEMENT_BOOST_1_INFO}));
		Rows.Add(MoodEventType.MOOD_EQUIPEMENT_BOOST_2, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{20f},2,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EQUIPEMENT_BOOST_2_INFO}));
		Rows.Add(MoodEventType.MOOD_EQUIPEMENT_REDUCE_1, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-10f},2,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_EQUIPEMENT_REDUCE_1_INFO}));
		// This row's fifth argument, 0.1f, is the same as the first entry of the not-enough-sleep
		// row.
		Rows.Add(MoodEventType.MOOD_TOO_MUCH_ZAP, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.NO_EVENT},new List<float>{-3f},0,1f,new List<float>{0.1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_TOO_MUCH_ZAP}));
		// The difficulty pair passes 1000 as the third argument, the largest used in the table.
		// Both rows list the shared MOOD_DIFFICULTY_RESET event and carry +1f or -1f.
		Rows.Add(MoodEventType.MOOD_DIFFICULTY_BONUS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_DIFFICULTY_RESET},new List<float>{1f},1000,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_DIFFICULTY_BONUS}));
		Rows.Add(MoodEventType.MOOD_DIFFICULTY_MALUS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_DIFFICULTY_RESET},new List<float>{-1f},1000,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_DIFFICULTY_MALUS}));
		// This pair has the same shape as the difficulty pair above, but both rows list
		// MOOD_SAND_BOX_RESET.
		Rows.Add(MoodEventType.MOOD_SAND_BOX_BONUS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_SAND_BOX_RESET},new List<float>{1f},1000,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SANDBOX_BONUS}));
		Rows.Add(MoodEventType.MOOD_SAND_BOX_MALUS, new MoodDataBaseRow(new List<MoodEventType>{MoodEventType.MOOD_SAND_BOX_RESET},new List<float>{-1f},1000,1f,new List<float>{-1f},new List<LocalizeEnum>{LocalizeEnum.MOOD_SANDBOX_MALUS}));
	}
}
