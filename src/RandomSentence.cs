/// <summary>
/// NOT_SET is 0, which is the value an unassigned field of this type holds.
/// </summary>
public enum RandomSentence
{
    NOT_SET,
    THINKING,
    SCARED,
    GO_TO_DOOR
}
