/*
 * Confirms to the user that the data was saved.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IEditFieldNotificationService
	{
		void NotifyUserThatDataWasSavedSuccessfully();
	}
}
