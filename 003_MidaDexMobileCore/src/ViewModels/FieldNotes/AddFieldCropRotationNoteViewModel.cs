using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Adds a crop-rotation note to a field.
    /// </summary>
    public class AddFieldCropRotationNoteViewModel : FieldCropRotationNoteViewModelBase, IMvxViewModel<AddFieldCropRotationNoteViewModel.InitParams>
    {
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }

        public AddFieldCropRotationNoteViewModel(IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            IFieldCropRotationNoteNotificationService notificationService,
            IConfigService configService)
            : base(fieldAttachmentsManager, notificationService, configService)
        {
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
        }
    }
}
