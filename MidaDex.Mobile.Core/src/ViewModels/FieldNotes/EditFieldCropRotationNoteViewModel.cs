using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a crop-rotation note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldCropRotationNoteViewModel : FieldCropRotationNoteViewModelBase
    {
        public EditFieldCropRotationNoteViewModel(IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            IFieldCropRotationNoteNotificationService notificationService,
            IConfigService configService)
            : base(fieldAttachmentsManager, notificationService, configService)
        {
        }
    }
}
