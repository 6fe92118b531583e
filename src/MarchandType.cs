/// <summary>
/// NO_MARCHAND is -1, so the three real kinds take the values 0 through 2.
/// </summary>
public enum MarchandType
{
    NO_MARCHAND = -1,
    ITEM_MARCHAND,
    MONSTER_MARCHAND,
    MARCHAND_FOOD
}
