/*
 * None is 0 and the default, followed by three modes (1 to 3).
 */
namespace I2.Loc
{
	public enum eSpreadsheetUpdateMode
	{
		None = 0,
		Replace = 1,
		Merge = 2,
		AddNewTerms = 3,
	}
}
