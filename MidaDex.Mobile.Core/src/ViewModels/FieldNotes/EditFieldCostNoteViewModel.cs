using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Edits a cost note of a field; the note is loaded on Initialize.
    /// </summary>
    public class EditFieldCostNoteViewModel : FieldCostNoteViewModelBase
    {
        public EditFieldCostNoteViewModel(IFieldAttachmentsManager<CostNote> fieldAttachmentsManager,
            IFieldCostNoteNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }
    }
}
