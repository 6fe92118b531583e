/*
 * Values are distinct powers of two (1, 2, 4, 8), each its own bit.
 */
namespace AdvancedInspector
{
	public enum MyEnum
	{
		FirstValue = 1,
		SecondValue = 2,
		ThirdValue = 4,
		ForthValue = 8,
	}
}
