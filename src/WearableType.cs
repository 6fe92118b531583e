/// <summary>
/// IN_BAG is the zero default, followed by seven wear slots (1 to 7).
/// </summary>
public enum WearableType
{
	IN_BAG = 0,
	NECKLACE = 1,
	FACE = 2,
	BODY = 3,
	HAT = 4,
	GLASSES = 5,
	HOOD = 6,
	HELMET = 7,
}
