/*
 * Asks the user to confirm deleting notifications from the history and tells them when none were
 * chosen. Both alerts use the same delete-notification title.
 */
namespace MidaDex.Mobile.Notifications
{
    using System.Threading.Tasks;

    using MidaDex.Mobile.Core.Services.Notifications;
    using MidaDex.Mobile.Localization;

    public class NotificationsHistoryViewModelNotificationService : NotificationService,
                                                                    INotificationsHistoryViewModelNotificationService
    {
        /// <summary>
        /// Uses the default Yes/No labels; true means the user confirmed the deletion.
        /// </summary>
        public async Task<bool> AskUserIfHeWantsToDeleteNotifications()
        {
            return
                await
                this.ShowSimpleYesNoQuestionAsync(
                    AppResources.RES_DELETE_NOTIFICATION_TITLE,
                    AppResources.RES_DELETE_NOTIFICATION_BODY);
        }

        /// <summary>
        /// Plain OK alert; the task completes once the user dismisses it.
        /// </summary>
        public async Task NotifyUserThatNoNotificationsWereChosenToDelete()
        {
            await this.ShowSimpleNotificationAsync(
                AppResources.RES_DELETE_NOTIFICATION_TITLE,
                AppResources.RES_DELETE_NOTIFICATION_NO_NOTIFICATIONS_INFO);
        }
    }
}
