/*
 * Flags: OnSuccess, OnFailure and Delay are bits 1, 2 and 4; Never is bit 2^27.
 */
namespace UT.System.Net.Mail
{
	[global::System.Flags]
	public enum DeliveryNotificationOptions
	{
		None = 0,
		OnSuccess = 1,
		OnFailure = 2,
		Delay = 4,
		Never = 134217728,
	}
}
