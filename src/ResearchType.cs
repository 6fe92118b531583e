/// <summary>
/// NO_RESEARCH is -1, so the nineteen researches take the values 0 through 18, and NB_RESEARCH, at
/// 19, equals their count.
/// </summary>
public enum ResearchType
{
    NO_RESEARCH = -1,
    AXE_UPGRADE,
    BROOM_UPGRADED,
    PICK_AXE_UPGRADE,
    FOOD_GO_BAD_SMOCKER,
    HEALING,
    PRESS,
    ADVANCED_BED,
    CHEMISTRY,
    FOOD_GO_BAD_FRIDGE,
    FIRE_HYDRANT,
    VIRGIN_DETECTOR,
    INTERNET,
    WALL_FLOOR,
    DECORATION_ADVANCE,
    FOOD_GO_BAD_STOVE,
    ADVANCED_VICTIM_FURNITURE,
    SKELETON_TURRET,
    ELECTRICITY_IMPROVED,
    ELECTRICITY_ADVANCED,
    NB_RESEARCH
}
