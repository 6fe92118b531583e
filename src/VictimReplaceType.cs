/// <summary>
/// TYPE_GEN shares 0 with FIRST_TYPE; NB_TYPE 7 counts types 0 to 6.
/// </summary>
public enum VictimReplaceType
{
	FIRST_TYPE = 0,
	TYPE_GEN = 0,
	TYPE_A = 1,
	TYPE_B = 2,
	TYPE_C = 3,
	TYPE_D = 4,
	TYPE_DOG = 5,
	TYPE_TOURIST = 6,
	NB_TYPE = 7,
}
