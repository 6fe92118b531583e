/// <summary>
/// Two looping modes: LOOP is 0 and PING_PONG is 1.
/// </summary>
public enum LoopType
{
    LOOP,
    PING_PONG
}
