using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a cost note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldCostNoteViewModel : FieldCostNoteViewModelBase, IMvxViewModel<EditFieldCostNoteViewModel.InitParams>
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

        public EditFieldCostNoteViewModel(IFieldAttachmentsManager<CostNote> fieldAttachmentsManager,
            IFieldCostNoteNotificationService notificationService)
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
