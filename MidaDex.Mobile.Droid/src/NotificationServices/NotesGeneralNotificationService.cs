/*
 * Handles note-related prompts. The delete confirmation is a NotificationService yes/no question
 * whose awaited answer becomes the returned bool. The deletion notice is a long toast from the
 * ToastNotificationService base.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Notifications;
using Android.Widget;
using System.Threading.Tasks;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    public class NotesGeneralNotificationService : ToastNotificationService, INotesGeneralNotificationService
    {
        readonly NotificationService _NotificationService = new NotificationService();

        public async Task<bool> AskUserIfHeWantsToDeleteNote() =>
            await _NotificationService.ShowSimpleYesNoQuestionAsync(AppResources.RES_CMN_CONFIRM_DELETE_TITLE, AppResources.RES_DELETE_FIELD_NOTE_QUESTION);

        public void NotifyUserThatNoteWasDeleted() => 
            ShowSimpleToast(AppResources.RES_FIELD_NOTES_DELETE_NOTE_CONFIRMATION, ToastLength.Long);
    }
}
