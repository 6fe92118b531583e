/// <summary>
/// PREVIEW -2 and NO_WALL -1 come before the materials, which start at 0; ROTATING_TRAP is 11.
/// </summary>
public enum WallType
{
	PREVIEW = -2,
	NO_WALL = -1,
	CONCRETE = 0,
	WOOD = 1,
	STONE = 2,
	BRICK = 3,
	IRON = 4,
	BLUE = 5,
	GREEN = 6,
	RED = 7,
	YELLOW = 8,
	WOOD_DARK = 9,
	WOOD_LIGHT = 10,
	ROTATING_TRAP = 11,
}
