/*
 * Normal is 0 and the default; Low is 1 and High is 2.
 */
namespace UT.System.Net.Mail
{
	public enum MailPriority
	{
		Normal = 0,
		Low = 1,
		High = 2,
	}
}
