/// <summary>
/// Material entries sit two above the matching WallType values, for example CONCRETE is 0 there and
/// 2 here.
/// </summary>
public enum WallDisplayType
{
	NO_WALL = -1,
	PREVIEW = 0,
	PREVIEW_CAN_T_BUILD = 1,
	FIRST_MATERIAL_TYPE = 2,
	CONCRETE = 2,
	WOOD = 3,
	STONE = 4,
	BRICK = 5,
	IRON = 6,
	BLUE = 7,
	GREEN = 8,
	RED = 9,
	YELLOW = 10,
	WOOD_DARK = 11,
	WOOD_LIGHT = 12,
}
