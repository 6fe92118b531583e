/// <summary>
/// Bit flags that can be combined with OR; ANY_PROXIMITY is 63, meaning all six flags from 1 to 32
/// are set.
/// </summary>
public enum LookAround
{
    NONE,
    BLOOD = 1,
    WALL = 2,
    FURNITURE = 4,
    GOLD = 8,
    FOOD = 16,
    BODY_PART = 32,
    ANY_PROXIMITY = 63
}
