/// <summary>
/// Four display states in implicit order, from NONE at 0 to ON_MAP at 3.
/// </summary>
public enum ObjectOnMapDisplayType
{
    NONE,
    PREVIEW,
    PREVIEW_CAN_T_ON_POSITION,
    ON_MAP
}
