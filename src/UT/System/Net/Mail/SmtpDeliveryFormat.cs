/*
 * SevenBit is 0 and the default; International is 1.
 */
namespace UT.System.Net.Mail
{
	public enum SmtpDeliveryFormat
	{
		SevenBit = 0,
		International = 1,
	}
}
