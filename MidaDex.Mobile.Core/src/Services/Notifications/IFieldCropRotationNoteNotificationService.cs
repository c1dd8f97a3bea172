/*
 * Crop rotation validation messages: an empty title, and a year that is empty or incorrect.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IFieldCropRotationNoteNotificationService
	{
		void NotifyUserThatTitleCanNotBeEmpty();
		void NotifyUserThatYearCanNotBeEmpty();
		void NotifyUserThatYearIsIncorrect();
	}
}
