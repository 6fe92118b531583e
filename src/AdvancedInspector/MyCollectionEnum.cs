/*
 * Five consecutive values 0 to 4, so ZeroValue is the default.
 */
namespace AdvancedInspector
{
	public enum MyCollectionEnum
	{
		ZeroValue = 0,
		FirstValue = 1,
		SecondValue = 2,
		ThirdValue = 3,
		ForthValue = 4,
	}
}
