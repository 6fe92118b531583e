/// <summary>
/// Combinable flags on bits 24, 25 and 26, with None at 0.
/// </summary>
[System.Flags]
public enum tk2dTileFlags
{
	None = 0,
	FlipX = 16777216,
	FlipY = 33554432,
	Rot90 = 67108864,
}
