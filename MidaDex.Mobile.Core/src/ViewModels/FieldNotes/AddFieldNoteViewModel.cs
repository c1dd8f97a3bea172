/*
 * Holds no logic of its own: the text note form and its behaviour come from
 * FieldNoteViewModelBase, and the constructor forwards the manager and notification service.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Adds a text note to a field.
    /// </summary>
    public class AddFieldNoteViewModel : FieldNoteViewModelBase
    {
        public AddFieldNoteViewModel(IFieldAttachmentsManager<Note> fieldAttachmentsManager,
            IAddFieldNoteViewModelNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }
    }
}
