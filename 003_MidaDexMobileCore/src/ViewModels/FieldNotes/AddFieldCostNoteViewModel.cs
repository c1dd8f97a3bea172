using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldNotes
{
    /// <summary>
    /// Adds a cost note to a field.
    /// </summary>
    public class AddFieldCostNoteViewModel : FieldCostNoteViewModelBase, IMvxViewModel<AddFieldCostNoteViewModel.InitParams>
    {
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }

        public AddFieldCostNoteViewModel(IFieldAttachmentsManager<CostNote> fieldAttachmentsManager,
            IFieldCostNoteNotificationService notificationService)
            : base(fieldAttachmentsManager, notificationService)
        {
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
        }
    }
}
