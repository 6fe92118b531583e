/*
 * None is the zero default, followed by three grouping modes (1 to 3).
 */
namespace TypeReferences
{
	public enum ClassGrouping
	{
		None = 0,
		ByNamespace = 1,
		ByNamespaceFlat = 2,
		ByAddComponentMenu = 3,
	}
}
