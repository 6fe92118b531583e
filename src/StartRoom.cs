/// <summary>
/// Three start choices, with FRONT_ROOM at zero and so the default.
/// </summary>
public enum StartRoom
{
	FRONT_ROOM = 0,
	RANDOM_GROUP_ROOM = 1,
	RANDOM_ROOM = 2,
}
