/// <summary>
/// Names the integer codes the game uses for targeting, characters, alerts, floors, equipment and
/// menus. Some enums are bit flags meant to be combined with | and tested with &amp;, such as
/// ActionTargetType, CharacterFamily, CostumePart and EffectType. Others are plain indices with
/// aliases or boundary markers like FIRST_, ____LAST_ and NB_. Several values are shared by more
/// than one name, so code that converts them back to names or compares ranges must go by the
/// numbers below.
/// </summary>
public enum ActionTargetType
{
    NO_TARGET = 0,
    ON_ENNEMY = 2,
    ON_FRIENDS = 4,
    ON_POSITION = 16,
    ON_SELF = 32,
    ON_DESTRUCTIBLE_OBJECT_ON_MAP = 64,
    ON_BLOOD = 128,
    ON_FOOD = 256,
    ON_OBJECT_MOVING = 512,
    ON_EQUIPEMENT = 1024,
    ON_BED = 2048,
    ON_REPAIR = 4096,
    ON_BUILD = 8192,
    ON_WOOD = 16384,
    ON_FIRE = 32768,
    ON_REFILL = 65536,
    ON_RELOAD = 131072,
    ON_TRAINNING = 262144,
    ON_STONE = 524288,
    ON_INTERACT_MACHINE = 1048576,
    ON_PICKED_MUSROOM = 2097152,
    ON_BODY_PART = 4194304,
    ON_ALL_CONTEXTUAL = 8388498,
    /// <summary>
    /// 36 is ON_FRIENDS | ON_SELF (4 + 32).
    /// </summary>
    EXCLUDE_CONTEXTUAL = 36,
    /// <summary>
    /// The high bits are always combined with ON_ENNEMY, so a test such as (value &amp; ON_ENNEMY)
    /// != 0 is true for these three. SQUARE_AND_OFF_SETS also carries ON_POSITION, giving 33554432
    /// + 2 + 16 = 33554450.
    /// </summary>
    AUTO_TARGET = 8388608 | ON_ENNEMY,
    CHARACTER_AND_OFF_SETS = 16777216 | ON_ENNEMY,
    SQUARE_AND_OFF_SETS = 33554432 | ON_ENNEMY | ON_POSITION
}

public enum AdvertisementType
{
    NO_ADD = 0,
    /// <summary>
    /// FIRST_ADD aliases EASY_1. LAST_ADD (14) is one past HARD_4 (13), so a loop from FIRST_ADD to
    /// below LAST_ADD visits 1 through 13.
    /// </summary>
    FIRST_ADD = 1,
    EASY_1 = 1,
    EASY_2 = 2,
    EASY_3 = 3,
    EASY_4 = 4,
    EASY_5 = 5,
    NORMAL_1 = 6,
    NORMAL_2 = 7,
    NORMAL_3 = 8,
    NORMAL_4 = 9,
    HARD_1 = 10,
    HARDL_2 = 11,
    HARD_3 = 12,
    HARD_4 = 13,
    LAST_ADD = 14
}

public enum AlertMessageIcon
{
    ATTACK = 0,
    DONE = 1,
    INFO = 2,
    LIST_SQUARE = 3,
    MAIL = 4,
    WARNING = 5,
    LEAGUE_VILLAIN = 6
}

public enum AlertMessageType
{
    BUTCHER_TABLE_MISSING = 0,
    ENNEMIE_ATTACK = 1,
    HUNTER_ATTACK = 2,
    MARCHAND = 3,
    OBJECTIVES = 4,
    FOOD_PERICHING = 5,
    OPENING_ROAD = 6,
    ANGRY_SOON = 7,
    VICTIM_ARRIVING = 8,
    VICTIM_DOOR = 9,
    ASSIGN_TASK = 10,
    BUILD_ROOM = 11,
    SET_ROOM_TYPE = 12,
    BUILD_PRESS = 13,
    GATHER_RESSOURCES = 14,
    NEED_SLEEP = 15,
    NEED_FOOD = 16,
    BASIC_BENCH = 17,
    BASIC_HELP = 18,
    SEND_EXTRA_FOOD = 19,
    CRAFT_LETTER = 20,
    RESEARCH_DONE = 21,
    NEAR_DEATH = 22,
    EVENT_BUY = 23,
    RANK_UP = 24,
    EVIL_TREE_DANGER = 25,
    MARCHAND_ARRIVING = 26,
    EVENT_COUNT_DOWN = 27,
    ANY_INFO = 28,
    EVIL_CONTRACT = 29,
    EVIL_POINT_REPORT = 30,
    ADVERT_MENU = 31,
    HERO_ATTACK = 32
}

/// <summary>
/// Callback that receives a pathfinding graph node together with an integer tag.
/// </summary>
public delegate void ApplyOnNode(Pathfinding.GraphNode oNode, int iTag);

public enum AttackPowerOrderType
{
    CLOSE_COMBAT = 0,
    PROJECTILE = 1,
    PROJECTILE_EXPLOD = 2,
    PROJECTILE_EXPLOD_COUNT_DOWN = 3,
    POWER_RANGE = 4
}

public enum AttackType
{
    NOT_TYPE = 0,
    PSYCH = 1,
    SELF = 2,
    RANGE = 3,
    MELEE = 4,
    EXPLODE = 5
}

/// <summary>
/// Heads are even and bodies odd, pairing each kind, so head + 1 gives its body: HEAD_DOG 20
/// becomes BODY_DOG 21.
/// </summary>
public enum BodyPartType
{
    HEAD_GEEK = 0,
    BODY_GEEK = 1,
    HEAD_SPORT = 2,
    BODY_SPORT = 3,
    HEAD_BASIC = 4,
    BODY_BASIC = 5,
    HEAD_BIG_SPIDER = 6,
    BODY_BIG_SPIDER = 7,
    HEAD_SMALL_SPIDER = 8,
    BODY_SMALL_SPIDER = 9,
    HEAD_UNDEAD = 10,
    BODY_UNDEAD = 11,
    HEAD_ROTEN = 12,
    BODY_ROTEN = 13,
    HEAD_COMMON_RAT = 14,
    BODY_COMMON_RAT = 15,
    HEAD_TREE_MONSTER = 16,
    BODY_TREE_MONSTER = 17,
    HEAD_TYRE_MONSTER = 18,
    BODY_TYRE_MONSTER = 19,
    HEAD_DOG = 20,
    BODY_DOG = 21,
    HEAD_CHILDREN = 22,
    BODY_CHILDREN = 23,
    HEAD_STARVING = 24,
    BODY_STARVING = 25,
    HEAD_WOLF = 26,
    BODY_WOLF = 27,
    HEAD_RABBIT = 28,
    BODY_RABBIT = 29,
    HEAD_NUCLEAR_RABBIT = 30,
    BODY_NUCLEAR_RABBIT = 31,
    HEAD_NUCLEAR_WOLF = 32,
    BODY_NUCLEAR_WOLF = 33,
    HEAD_MAN = 34,
    BODY_MAN = 35,
    HEAD_WOMAN = 36,
    BODY_WOMAN = 37,
    HEAD_MONSTER_1 = 38,
    BODY_MONSTER_1 = 39,
    HEAD_MONSTER_2 = 40,
    BODY_MONSTER_2 = 41,
    HEAD_MONSTER_3 = 42,
    BODY_MONSTER_3 = 43,
    HEAD_MONSTER_4 = 44,
    BODY_MONSTER_4 = 45
}

public enum CharacterEvent
{
    PUSHED_BY_OTHER = 0,
    ATTACK_BY_OTHER = 1,
    ATTACK_BY_OBJECT = 2,
    HYPNOTYSE_BY_OTHER = 3,
    BE_GRABBED = 4,
    MOVED_BY_TRAP = 5,
    SEE_BLOOD = 6,
    SEE_BODY_PART = 7,
    STUNNED = 8,
    COCOON = 9,
    FREEZE_IN_STONE = 10,
    START_LIFE = 11,
    END_ENTERING_MANSION = 12,
    SEE_MONSTER = 13,
    SEE_VICTIM = 14,
    SEE_HUNTER = 15,
    SEE_FOREST_CREATURE = 16,
    END_MISSION_MANSION = 17,
    MONSTER_ANGRY = 18,
    MONSTER_CALM = 19,
    MONSTER_DISMISSED = 20,
    VICTIM_IS_OUTSIDE = 21,
    VICTIM_IN_OPEN_ROOM = 22,
    VICTIM_IN_TOO_SMALL_ROOM = 23,
    VICTIM_NO_LIGHT_ROOM = 24,
    VICTIM_STOP_FREEZE_AFRAID = 25,
    VICTIM_BEGIN_AFRAID = 26,
    VICTIM_END_AFRAID = 27,
    VICTIM_MAX_AFRAID = 28,
    VICTIM_AFRAID_PHONE = 29,
    VICTIM_ATTRACT = 30,
    VICTIM_FINISHED_EXPLORE_MANSION = 31,
    VICTIM_HAPPY = 32,
    FOREST_CREATURE_WANDERING_IN_NEST = 33,
    FOREST_CREATURE_ATTACK_MANSION = 34,
    LAST_ATTACK_FINISHED = 35,
    SEE_WALL = 36,
    SEE_FURNITUE = 37,
    SEE_GOLD = 38,
    SEE_FOOD = 39,
    SEE_FALLING_TREE = 40,
    GROUP_ATTACKED = 41,
    LOCKED_DOOR = 42
}

/// <summary>
/// Single-bit families combine. ALL_NON_VICTIM_ENNEMIE is HUNTER | FOREST_CREATURE (4 + 8 = 12) and
/// does not include MONSTER (2). ALL_ENNEMIE adds VICTIM (12 + 1 = 13).
/// </summary>
public enum CharacterFamily
{
    NONE = 0,
    VICTIM = 1,
    MONSTER = 2,
    HUNTER = 4,
    FOREST_CREATURE = 8,
    ALL_NON_VICTIM_ENNEMIE = 12,
    ALL_ENNEMIE = 13
}

/// <summary>
/// Each family has its own numeric block starting at 0, 1000, 2000 or 3000, and each block has a
/// ____LAST_ marker. Some members are numbered past their marker: 20 to 22 for victims, 1016 to
/// 1020 for monsters, and 3005.
/// </summary>
public enum CharacterType
{
    NO_CHARACTER = -2,
    RANDOM = -1,
    FIRST_VICTIM = 0,
    GEEK = 0,
    BIMBO_1 = 1,
    BIMBO_2 = 2,
    SURVIVOR_DAVID = 3,
    SURVIVOR_DIANNE = 4,
    SURVIVOR_LEAD = 5,
    SURVIVOR_LIZ = 6,
    SURVIVOR_ED = 7,
    JOKE1 = 8,
    MASCOT = 9,
    POTHEAD = 10,
    BANKER = 11,
    VICTIM_BASIC = 12,
    DENTIST = 13,
    TOURIST = 14,
    DOG = 15,
    VICTTM_FAMILLY_ADULT = 16,
    VICTTM_FAMILLY_KID = 17,
    VICTTM_STARVING = 18,
    ____LAST_VICTIM_TYPE = 19,
    OLD_PEOPLE = 20,
    GOTHIC = 21,
    STONER = 22,
    FIRST_MONSTER_ID = 1000,
    ZOMBIE = 1000,
    WEREWOLF = 1001,
    VAMPIRE_DRACULA = 1002,
    MUMMY = 1003,
    GAZ_MASTER = 1004,
    FRANKENSTEIN_MONSTER = 1005,
    NOSFERATUS = 1006,
    PUMPKIN_HEAD = 1007,
    SKELETON = 1008,
    MEDUSA = 1009,
    DR_FRANKENSTEIN = 1010,
    TYRE = 1011,
    CLOWN = 1012,
    PSYCHOPATH = 1013,
    SUCCUBUS = 1014,
    ____LAST_MONSTER_TYPE = 1015,
    THE_WITCH = 1016,
    INVISIBLE_MAN = 1017,
    THE_BLOB = 1018,
    CAPTAIN_SCARECROW = 1019,
    RICHARD_ELLIS = 1020,
    FIRST_HUNTER_ID = 2000,
    /// <summary>
    /// FIRST_HUNTER_ID, HUNTER and VAN_HELSING all equal 2000. Enum.ToString on a shared value does
    /// not guarantee which of the names it returns.
    /// </summary>
    HUNTER = 2000,
    VAN_HELSING = 2000,
    HUNTER_NEED_TO_BE_RECYCLE = 2001,
    EXORCIST_PRIEST = 2002,
    VILLAGER_FLAME = 2003,
    VILLAGER_FORK = 2004,
    POLICEMAN_GUN = 2005,
    POLICEMAN_BATON = 2006,
    REDNECK = 2007,
    REDNECK_STRONG = 2008,
    PRIEST = 2009,
    TEMPLAR = 2010,
    SURVIVOR = 2011,
    VILLAGER = 2012,
    ASH = 2013,
    LAURIE = 2014,
    GINNY = 2015,
    ____LAST_HUNTER_TYPE = 2016,
    FIRST_FOREST_CREATURE_ID = 3000,
    SPIDER_BIG = 3000,
    SPIDER_SMALL = 3001,
    RAT_COMMON = 3002,
    TREE_MONSTER = 3003,
    ____LAST_FOREST_CREATUR_TYPE = 3004,
    ANIMAL_DOG = 3005
}

/// <summary>
/// COSTUME_ALL (127) covers only the seven bits from 1 to 64. COSTUME_FOOT (128) and
/// COSTUME_EXTREMITIES (256) fall outside it.
/// </summary>
public enum CostumePart
{
    COSTUME_HAT = 1,
    COSTUME_TOOL = 2,
    COSTUME_JACKET = 4,
    COSTUME_BODY = 8,
    COSTUME_HEAD = 16,
    COSTUME_BODY_ANIM = 32,
    COSTUME_FX_HEAD = 64,
    COSTUME_ALL = 127,
    COSTUME_FOOT = 128,
    COSTUME_EXTREMITIES = 256
}

public enum DifficultyLevel
{
    NORMAL = 0,
    HARD = 1,
    VERY_HARD = 2
}

public enum DoorType
{
    NO_DOOR = 0,
    BASIC_DOOR = 1,
    HIDDEN_DOOR = 2,
    LOCKABLE_DOOR = 3,
    EXIT_DOOR = 4,
    PRIORITY_DOOR = 5
}

/// <summary>
/// Each effect is a distinct power of two, so one value can carry several effects, for example HEAL
/// | BUFF = 24.
/// </summary>
public enum EffectType
{
    NO_TYPE = 0,
    ATTACK = 1,
    IMMOBILIZE = 2,
    WOUND = 4,
    HEAL = 8,
    BUFF = 16,
    TAKING_CONTROL = 32,
    DEBUFF = 64
}

public enum EnvironementType
{
    ALIEN_FOREST_BLUE = 0,
    DESERT_LAGOON_BROWN = 1,
    LAVA_ORANGE = 2,
    ALIEN_FOREST_GREEN = 3,
    ALIEN_FOREST_PINK = 4
}

public enum EquipementRarity
{
    RARE = 0,
    QUEST = 1,
    COMMON = 2
}

public enum EquipementSlotType
{
    NO_TYPE = -1,
    WEAPON_SLOT = 0,
    WEAR_SLOT = 1,
    CONSUMABLE_SLOT = 2,
    /// <summary>
    /// Equals the number of real slots (0 to 2), so it works as an array length or loop bound;
    /// NO_TYPE (-1) lies outside that range.
    /// </summary>
    NB_SLOT = 3
}

public enum FailedReason
{
    ROBOT_DIED = 0,
    BASE_DESTROYED = 1,
    HUMAN_DIED = 2,
    MAIN_OBJECTIVE_FAILED = 3
}

/// <summary>
/// Each named floor here is exactly 2 higher than the same name in FloorType, with FLOOR_WOOD at 3
/// against 1. Values 0 and 1 hold the preview states. FLOOR_FIRST_DISPLAY aliases
/// FLOOR_CHECKERBOARD.
/// </summary>
public enum FloorDisplayType
{
    FLOOR_PREVIEW = 0,
    FLOOR_PREVIEW_CAN_T_BUILD = 1,
    FLOOR_FIRST_DISPLAY = 2,
    FLOOR_CHECKERBOARD = 2,
    FLOOR_WOOD = 3,
    FLOOR_CARPET = 4,
    FLOOR_STONE = 5,
    FLOOR_HEXAGONE = 6,
    FLOOR_CARPET_2 = 7,
    FLOOR_WHITE_TILE = 8,
    FLOOR_CARPET_BROWN = 9,
    FLOOR_CARPET_PURPLE = 10,
    FLOOR_CARPET_YELLOW = 11,
    FLOOR_CARPET_GREEN = 12,
    FLOOR_CARPET_PATTERN_BLACK = 13,
    FLOOR_CARPET_PATTERN_PINK = 14,
    FLOOR_STICKS = 15,
    FLOOR_WOOD_DARK = 16,
    FLOOR_WOOD_LIGHT = 17
}

public enum FloorType
{
    /// <summary>
    /// The negative values mark the preview and no-floor states. Real floors start at FIRST_FLOOR
    /// (0), which aliases FLOOR_CHECKERBOARD.
    /// </summary>
    FLOOR_PREVIEW = -2,
    NO_FLOOR = -1,
    FIRST_FLOOR = 0,
    FLOOR_CHECKERBOARD = 0,
    FLOOR_WOOD = 1,
    FLOOR_CARPET = 2,
    FLOOR_STONE = 3,
    FLOOR_HEXAGONE = 4,
    FLOOR_CARPET_2 = 5,
    FLOOR_WHITE_TILE = 6,
    FLOOR_CARPET_BROWN = 7,
    FLOOR_CARPET_PURPLE = 8,
    FLOOR_CARPET_YELLOW = 9,
    FLOOR_CARPET_GREEN = 10,
    FLOOR_CARPET_PATTERN_BLACK = 11,
    FLOOR_CARPET_PATTERN_PINK = 12,
    FLOOR_STICKS = 13,
    FLOOR_WOOD_DARK = 14,
    FLOOR_WOOD_LIGHT = 15
}

public enum FogOfWarCellState
{
    /// <summary>
    /// The states increase from undiscovered (-1) through discovered (0) to VISIBLE_MIN (1), so
    /// they can be compared by order.
    /// </summary>
    BLACK_UNDISCOVER = -1,
    DISCOVERED_IN_FOG = 0,
    VISIBLE_MIN = 1
}

public enum GameEventType
{
    NULL = -1,
    BAD_EVENT = 0,
    GOOD_EVENT = 1,
    HUNTER_ATTACK = 2,
    HUNTER_SUSPICION = 3,
    OTHER = 4,
    NEUTRAL = 5,
    DISASTER = 6,
    SPECIAL_EVENT = 7
}

public enum GlobalID
{
    ERROR_ID = -1,
    PAUSE_MENU = 0,
    SCORE_END_MENU = 1,
    SCORE_INGAME = 2,
    COMBO_LABEL = 3,
    MULTIRES_TEXTURE = 4,
    MENU_SCREEN_MANAGER = 5,
    CREDIT_TEXT = 6,
    LOGO_DALDENIX = 7,
    RETURN_MAINMENU = 8,
    ROOM_LIST = 9,
    RULES = 10,
    /// <summary>
    /// One past RULES (10), equal to the number of IDs from 0.
    /// </summary>
    NB_GLOBAL = 11
}

public enum GroundType
{
    EMPTY = 0,
    HILL = 1,
    NOT_CONSTRUCTIBLE = 2
}
