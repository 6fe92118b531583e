/// <summary>
/// Gathers named gameplay tuning numbers as public fields of GamePlayDataBase, each wrapped in a
/// GamePlayDataRow that holds one float in _ValueF. Field initializers set every value whenever an
/// instance is created, and the static Instance provides one shared copy. Readers fetch a value as
/// Instance.FIELD._ValueF.
/// </summary>
[System.Serializable]
public class GamePlayDataRow
{
	public float _ValueF;
	
	/// <summary>
	/// Stores the argument unchanged, with no range check, so zero or negative values pass through
	/// as given.
	/// </summary>
	public GamePlayDataRow (float ValueF)
	{
		_ValueF = ValueF;
	}
}

/// <summary>
/// Declares no explicit constructor, so the compiler-supplied public one lets other code create
/// extra copies whose values are independent of Instance.
/// </summary>
public class GamePlayDataBase
{
	public GamePlayDataRow PHONE_MARCHAND_DAY_TO_COME = new GamePlayDataRow (1.0f);
	/// <summary>
	/// The star bonuses rise 1.5, 3, 7, 10, 20, 40, with 7 and 8 stars both at 40.
	/// </summary>
	public GamePlayDataRow XP_DAY_TASK_BONUS_2_STARS = new GamePlayDataRow (1.5f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_3_STARS = new GamePlayDataRow (3.0f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_4_STARS = new GamePlayDataRow (7.0f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_5_STARS = new GamePlayDataRow (10.0f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_6_STARS = new GamePlayDataRow (20.0f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_7_STARS = new GamePlayDataRow (40.0f);
	public GamePlayDataRow XP_DAY_TASK_BONUS_8_STARS = new GamePlayDataRow (40.0f);
	public GamePlayDataRow XP_FIGHT_PER_HIT_DEFAULT = new GamePlayDataRow (10.0f);
	public GamePlayDataRow XP_FIGHT_PER_HIT_HUNTER = new GamePlayDataRow (20.0f);
	public GamePlayDataRow TRAINING_SESSION_DELTA_TIME_INGAME_HOUR = new GamePlayDataRow (0.2f);
	public GamePlayDataRow TRAINING_XP_PER_SESSION = new GamePlayDataRow (2.0f);
	public GamePlayDataRow STRENGTH_POINT_TO_HIT_PERCENTAGE = new GamePlayDataRow (2.0f);
	public GamePlayDataRow ENDURANCE_TO_STAMINA_REFIL_PERCENTAGE = new GamePlayDataRow (3.0f);
	public GamePlayDataRow DEXTERITY_TO_DODGE = new GamePlayDataRow (2.0f);
	public GamePlayDataRow MIND_TO_FIGHT_XP_INCREASE = new GamePlayDataRow (2.0f);
	/// <summary>
	/// The integer 200 converts implicitly to 200.0f through the float parameter.
	/// </summary>
	public GamePlayDataRow XP_FIGHT_LEVEL_UP_FIRST = new GamePlayDataRow (200);
	public GamePlayDataRow XP_FIGHT_LEVEL_UP_FACTOR_1 = new GamePlayDataRow (2.3f);
	public GamePlayDataRow XP_FIGHT_LEVEL_UP_FACTOR_2 = new GamePlayDataRow (1.25f);
	public GamePlayDataRow XP_FIGHT_NB_LEVEL_FACTOR_1 = new GamePlayDataRow (6.0f);
	public GamePlayDataRow XP_FIGHT_NB_POINT_UNLOCKED_PER_LEVEL = new GamePlayDataRow (4.0f);
	public GamePlayDataRow XP_FIGHT_STAMINA_PER_POINT = new GamePlayDataRow (5.0f);
	public GamePlayDataRow XP_FIGHT_NB_POINT_TO_UNLOCK_POWER = new GamePlayDataRow (4.0f);
	public GamePlayDataRow XP_FIGHT_NB_POINT_TO_UNLOCK_UPGRADE = new GamePlayDataRow (3.0f);
	public GamePlayDataRow VICTIM_BEFORE_TURN_STARVING_HOUR = new GamePlayDataRow (24.0f);
	public GamePlayDataRow VICTIM_STARVING_BEFORE_DIE_HOUR = new GamePlayDataRow (24.0f);
	public GamePlayDataRow BED_INCREASE_BLEED_RESIST = new GamePlayDataRow (0.01f);
	public GamePlayDataRow BED_INCREASE_POISON_RESIST = new GamePlayDataRow (0.01f);
	public GamePlayDataRow BED_INCREASE_CURSE_RESIST = new GamePlayDataRow (0.01f);
	public GamePlayDataRow BED_INCREASE_MAX_LIFE = new GamePlayDataRow (1.0f);
	public GamePlayDataRow WEAPON_PRICE_SELL_MALUS = new GamePlayDataRow (0.5f);
	public GamePlayDataRow LIGHT_PRODUCTIVITY_INCREASE = new GamePlayDataRow (0.2f);
	public GamePlayDataRow F_AFRAID_SEEN_MONSTER = new GamePlayDataRow (30.0f);
	public GamePlayDataRow F_AFRAID_SEE_BLOOD = new GamePlayDataRow (10.0f);
	public GamePlayDataRow F_AFRAID_SEE_BODY_PART = new GamePlayDataRow (15.0f);
	public GamePlayDataRow F_AFRAID_BE_ATTACKED = new GamePlayDataRow (30.0f);
	public GamePlayDataRow F_AFRAID_ROOM_TOO_SMALL = new GamePlayDataRow (5.0f);
	public GamePlayDataRow F_AFRAID_ROOM_NOT_CLOSED = new GamePlayDataRow (5.0f);
	public GamePlayDataRow F_AFRAID_ROOM_NO_LIGHT = new GamePlayDataRow (5.0f);
	public GamePlayDataRow F_AFRAID_IS_OUTSIDE = new GamePlayDataRow (2.0f);
	public GamePlayDataRow I_DEFAULT_WANDERING_CHANGE_POS_IN_ROOM = new GamePlayDataRow (3.0f);
	/// <summary>
	/// This room count and the evilium costs below are stored as floats, so code that needs a whole
	/// number must convert _ValueF itself.
	/// </summary>
	public GamePlayDataRow I_DEFAULT_NB_ROOM_SEARCH = new GamePlayDataRow (10.0f);
	public GamePlayDataRow F_EXPLORE_WAITING_DURATION_ON_POS_IN_ROOM = new GamePlayDataRow (2.0f);
	public GamePlayDataRow F_HAPPY_TO_PHONE = new GamePlayDataRow (20.0f);
	public GamePlayDataRow F_MINIUM_HAPPY_POINT = new GamePlayDataRow (1.0f);
	public GamePlayDataRow F_NUMBER_OF_HEALING_PER_HOUR = new GamePlayDataRow (10.0f);
	public GamePlayDataRow F_LIFE_PER_HEALING = new GamePlayDataRow (3.0f);
	public GamePlayDataRow I_REVIVE_EVILIUM_COST = new GamePlayDataRow (1000.0f);
	public GamePlayDataRow I_DIG_EVILIUM_COST = new GamePlayDataRow (150.0f);

	/// <summary>
	/// Declared last, but instance field initializers run inside object construction, so this
	/// placement does not affect any value. The field is not readonly and can be replaced.
	/// </summary>
	public static GamePlayDataBase Instance = new GamePlayDataBase();
}
