/// <summary>
/// NO_TRAITS is -1. Random positive traits run from FIRE_PROOF 0 to IMMUNE_SLOW_DOWN_GROUND 13,
/// bracketed by FIRST (0) and LAST (14) markers. Special traits follow marker 10000, and mood
/// traits follow 20000 up to LAST_MOOD_TRAITS 20005.
/// </summary>
public enum TraitsType
{
	NO_TRAITS = -1,
	FIRST_POSITIVE_RANDOM_TRAITS = 0,
	FIRE_PROOF = 0,
	FIRE_RESISTANT = 1,
	POISON_RESIST = 2,
	BLEED_RESIST = 3,
	POISON_BLEED = 4,
	SMALL_STOMACH = 5,
	ADRENALIN_JUNKY = 6,
	LIGHT_FEET = 7,
	STAMINA = 8,
	MAX_LIFE_FULL = 9,
	WALKING_EAT = 10,
	LIFE_FOOD = 11,
	MULTITASK = 12,
	IMMUNE_SLOW_DOWN_GROUND = 13,
	LAST_POSITIVE_RANDOM_TRAITS = 14,
	_____SPECIAL_TRAITS = 10000,
	SUN_BRUN = 10001,
	LIGHT_DECAYING = 10002,
	HARD_DECAYING = 10003,
	SQUELETON = 10004,
	DYING_DECAY = 10005,
	STARVING_DIEING = 10006,
	WEAPON_COOLDOWN = 10007,
	NOT_SCARY = 10008,
	_____MOOD_TRAITS = 20000,
	EASY_GOING = 20001,
	RELAXED = 20002,
	STRESSED = 20003,
	SMART_ASS = 20004,
	LAST_MOOD_TRAITS = 20005,
}
