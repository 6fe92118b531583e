/// <summary>
/// Every tag except PATHFIND_NO_TAG is a distinct power of two, with FURNITURE implicitly 1 and
/// FLOOR implicitly 2.
/// </summary>
public enum PathFindTag
{
    PATHFIND_NO_TAG,
    PATHFIND_TAG_FURNITURE,
    PATHFIND_TAG_FLOOR,
    PATHFIND_TAG_INVISIBLE_DOOR = 4,
    PATHFIND_TAG_FIRE = 8,
    PATHFIND_TAG_LOCKED_DOOR = 16,
    PATHFIND_TAG_HIDDEN_DOOR = 32
}
