/*
 * Byte-backed enum with values 1 to 3; the zero default is unnamed.
 */
namespace AdvancedInspector
{
	public enum ByteEnum : byte
	{
		One = 1,
		Two = 2,
		Three = 3,
	}
}
