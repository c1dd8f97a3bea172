/*
 * Adds nothing to its base: the cost note form, its validation and the mapping to and from
 * CostNote all come from FieldCostNoteViewModelBase, and the constructor only hands its services
 * on.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Adds a cost note to a field.
    /// </summary>
    public class AddFieldCostNoteViewModel : FieldCostNoteViewModelBase
    {
        public AddFieldCostNoteViewModel(IFieldAttachmentsManager<CostNote> fieldAttachmentsManager,
            IFieldCostNoteNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }
    }
}
