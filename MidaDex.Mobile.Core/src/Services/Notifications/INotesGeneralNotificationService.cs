/*
 * Declares an awaitable note-deletion prompt that yields a bool, and a synchronous deletion
 * notice.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface INotesGeneralNotificationService
    {
        Task<bool> AskUserIfHeWantsToDeleteNote();
        void NotifyUserThatNoteWasDeleted();
    }
}
