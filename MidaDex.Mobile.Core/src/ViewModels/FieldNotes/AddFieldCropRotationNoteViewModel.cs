/*
 * Passes its services to FieldCropRotationNoteViewModelBase, which holds the form and its
 * validation.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils.ConfigurationService;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Adds a crop-rotation note to a field.
    /// </summary>
    public class AddFieldCropRotationNoteViewModel : FieldCropRotationNoteViewModelBase
    {
        /// <summary>
        /// The config service is needed by the base, which reads the year picker range and the
        /// lowest accepted year from it during construction.
        /// </summary>
        public AddFieldCropRotationNoteViewModel(IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            IFieldCropRotationNoteNotificationService notificationService,
            IConfigService configService)
            : base(fieldAttachmentsManager, notificationService, configService)
        {
        }
    }
}
