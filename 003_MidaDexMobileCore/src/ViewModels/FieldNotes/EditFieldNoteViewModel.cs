using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a text note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldNoteViewModel : FieldNoteViewModelBase, IMvxViewModel<EditFieldNoteViewModel.InitParams>
    {
        public class InitParams
        {
            public Guid FieldId { get; }
            public Guid NoteId { get; }

            public InitParams(Guid fieldId, Guid noteId)
            {
                FieldId = fieldId;
                NoteId = noteId;
            }
        }

        public EditFieldNoteViewModel(IFieldAttachmentsManager<Note> fieldAttachmentsManager,
            IAddFieldNoteViewModelNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
            NoteId = parameter.NoteId;
        }
    }
}
