/*
 * Network is the zero default, followed by two pickup-directory options.
 */
namespace UT.System.Net.Mail
{
	public enum SmtpDeliveryMethod
	{
		Network = 0,
		SpecifiedPickupDirectory = 1,
		PickupDirectoryFromIis = 2,
	}
}
