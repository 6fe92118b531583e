/*
 * To, CC and BCC are 1 to 3, so the zero default is unnamed.
 */
namespace MAPIWrapper
{
	public enum AddressType
	{
		To = 1,
		CC = 2,
		BCC = 3,
	}
}
