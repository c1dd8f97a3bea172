/*
 * Warns that every field of the record form is required.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface ICropProtectionRecordNotificationService
	{
		void NotifyAllFieldsAreRequired(); 
	}
}
