/// <summary>
/// NOT_STARTED is the zero default, and eight further kinds follow as 1 to 8.
/// </summary>
public enum TaskCurrentPriorityType
{
	NOT_STARTED = 0,
	ORDER = 1,
	EVENT = 2,
	WATCH_JOB = 3,
	WATCH_JOB_STARTED = 4,
	WATCH_ORDER = 5,
	WATCH_BASIC_NEED = 6,
	MISSION = 7,
	FOLLOW_GROUP = 8,
}
