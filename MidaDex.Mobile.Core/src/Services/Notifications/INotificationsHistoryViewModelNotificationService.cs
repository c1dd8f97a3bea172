/*
 * Declares two awaitable calls for notifications history: a bool-yielding deletion prompt and an
 * empty-selection notice.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface INotificationsHistoryViewModelNotificationService
    {
        Task<bool> AskUserIfHeWantsToDeleteNotifications();

        Task NotifyUserThatNoNotificationsWereChosenToDelete();
    }
}
