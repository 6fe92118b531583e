/*
 * None is 0 and the default; Connect is 1, ConnectToUnrestrictedPort 2.
 */
namespace UT.System.Net.Mail
{
	public enum SmtpAccess
	{
		None = 0,
		Connect = 1,
		ConnectToUnrestrictedPort = 2,
	}
}
