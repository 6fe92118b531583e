/// <summary>
/// The preview state is -2 and the empty state is -1, so walkable is 0 and blocking is 1.
/// </summary>
public enum ObjectOnFloorOrGroundType
{
    OBJECT_ON_FLOOR_OR_GROUND_PREVIEW = -2,
    NO_OBJECT_ON_FLOOR_OR_GROUND,
    OBJECT_ON_FLOOR_OR_GROUND_CAN_WALK_ON_IT,
    OBJECT_ON_FLOOR_OR_GROUND_CAN_T_WALK_ON_IT
}
