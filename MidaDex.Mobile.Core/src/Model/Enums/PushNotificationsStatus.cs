/*
 * Push notification states: Enabled is zero and the others count up from it.
 */
namespace MidaDex.Mobile.Core.Model.Enums
{
	public enum PushNotificationsStatus
	{
		Enabled = 0,
		Disabled,
		Suspended,
		Unknown
	}
}
