/// <summary>
/// Values rise from NONE at 0 to SCARED at 4.
/// </summary>
public enum TalkPriority
{
	NONE = 0,
	RANDOM_THOUGH = 1,
	DISCUSSION = 2,
	QUESTION = 3,
	SCARED = 4,
}
