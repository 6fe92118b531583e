/// <summary>
/// Two placement choices, with LIKE_OBJECT_ON_M_ATTACHED at zero and so the default.
/// </summary>
public enum WorkingPosSet
{
	LIKE_OBJECT_ON_M_ATTACHED = 0,
	ON_FLOOR = 1,
}
