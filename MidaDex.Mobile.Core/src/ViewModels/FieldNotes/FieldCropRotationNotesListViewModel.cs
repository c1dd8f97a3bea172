/*
 * Crop-rotation notes list for one field: the base list supplies FieldId and the navigation
 * service, and these two handlers only choose which form to open. Adding opens the add form with
 * just the field id, so the form's NoteId stays null. Editing also passes the tapped entity's id,
 * which makes the form load that note before showing it.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Crop-rotation notes tab of a field's notes; adding and editing open their own forms.
    /// </summary>
    public class FieldCropRotationNotesListViewModel : FieldNotesListViewModelBase<CropRotationNote>
    {
        public FieldCropRotationNotesListViewModel(IFieldsManager fieldsManager,
            IFieldAttachmentsManager<CropRotationNote> fieldAttachmentsManager,
            INotesGeneralNotificationService notificationService,
            IMvxMessenger messenger)
            : base(fieldsManager, fieldAttachmentsManager, notificationService, messenger)
        {
        }

        protected override async Task AddNoteCommandHandler()
        {
            await NavigationService.Navigate<AddFieldCropRotationNoteViewModel, FieldNoteFormViewModelBase<CropRotationNote>.InitParams>(new FieldNoteFormViewModelBase<CropRotationNote>.InitParams(FieldId));
        }

        protected override async Task EditNoteCommandHandler(IEntity payload)
        {
            // A null entity, or one without an id, would give the edit form nothing to load, so
            // the tap is ignored.
            if (payload?.Id == null)
            {
                return;
            }

            await NavigationService.Navigate<EditFieldCropRotationNoteViewModel, FieldNoteFormViewModelBase<CropRotationNote>.InitParams>(new FieldNoteFormViewModelBase<CropRotationNote>.InitParams(FieldId, payload.Id.Value));
        }
    }
}
