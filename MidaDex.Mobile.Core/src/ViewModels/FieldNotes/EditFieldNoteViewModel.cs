using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a text note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldNoteViewModel : FieldNoteViewModelBase
    {
        public EditFieldNoteViewModel(IFieldAttachmentsManager<Note> fieldAttachmentsManager,
            IAddFieldNoteViewModelNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }
    }
}
