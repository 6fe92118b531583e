/// <summary>
/// Explicit values are 1 and 4; HUMAN follows CONSTRUCTION implicitly and gets 2.
/// </summary>
public enum ObjectInGameType
{
    CONSTRUCTION = 1,
    HUMAN,
    SAVAGE_ROBOT = 4
}
