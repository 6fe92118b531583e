/// <summary>
/// NO_RULES is -1, so the four rules take the values 0 to 3 and NB_RULES is 4.
/// </summary>
public enum RulesType
{
    NO_RULES = -1,
    BASIC_KILL,
    KILL_ALONE,
    KILL_VIRGIN_LAST,
    DON_T_KILL_DOG,
    NB_RULES
}
