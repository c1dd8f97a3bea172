/*
 * Warns that a note's title or body is empty.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
	public interface IAddFieldNoteViewModelNotificationService
	{
		void NotifyUserThatTitleCannotBeEmpty();
		void NotifyUserThatBodyCannotBeEmpty();
	}
}
