/// <summary>
/// Two start choices, with ROAD at zero and so the default.
/// </summary>
public enum StartPosition
{
	ROAD = 0,
	MAP_BORDER = 1,
}
