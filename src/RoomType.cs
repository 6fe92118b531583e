/// <summary>
/// ROOM_NOTYPE is 0, the real room types run from 1 to 10, and LAST_ROOM_TYPE is 11.
/// </summary>
public enum RoomType
{
    ROOM_NOTYPE,
    ROOM_VICTIM,
    ROOM_KITCHEN,
    ROOM_BEDROOM,
    ROOM_INCANTATION,
    ROOM_COMMUNICATION,
    ROOM_CORRIDOR,
    ROOM_LABORATORY,
    ROOM_FACTORY,
    ROOM_TRAINING,
    ROOM_FOUNDRY,
    LAST_ROOM_TYPE
}
