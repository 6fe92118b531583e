/// <summary>
/// Single bits 1 to 64 combine; HUMAN_TYPE 63 is all but DOG, and ANY_TYPE 127 is all seven.
/// </summary>
public enum VictimCategory
{
	NO_TYPE = 0,
	GEEK = 1,
	SPORT = 2,
	BANKER = 4,
	GENERIC = 8,
	DENTIST = 16,
	TOURIST = 32,
	DOG = 64,
	LAST_TYPE = 65,
	ANY_TYPE = 127,
	HUMAN_TYPE = 63,
}
