using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a crop-rotation note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldCropRotationNoteViewModel : FieldCropRotationNoteViewModelBase, IMvxViewModel<EditFieldCropRotationNoteViewModel.InitParams>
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

        public EditFieldCropRotationNoteViewModel(IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            IFieldCropRotationNoteNotificationService notificationService,
            IConfigService configService)
            : base(fieldAttachmentsManager, notificationService, configService)
        {
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
            NoteId = parameter.NoteId;
        }
    }
}
