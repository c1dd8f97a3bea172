/*
 * Edit variant of the crop protection form. Prepare stores the field and record ids, Initialize
 * loads the record and copies it field by field into Record.Object, and SaveRecord sends that copy
 * through EditFor.
 */
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// Edits a copy of a field's crop protection record, so the cached record stays as it was
    /// until the server has taken the change.
    /// </summary>
    public class EditCropProtectionRecordViewModel : CropProtectionRecordViewModelBase,
        IMvxViewModel<EditCropProtectionRecordViewModel.InitParams>
    {
        public class InitParams
        {
            public Guid FieldId { get; }
            public Guid RecordId { get; }

            public InitParams(Guid fieldId, Guid recordId)
            {
                FieldId = fieldId;
                RecordId = recordId;
            }
        }

        private Guid _RecordId;

        public EditCropProtectionRecordViewModel(IFieldRecordsManager fieldRecordsManager,
            ICropProtectionRecordNotificationService notificationService)
            : base(fieldRecordsManager, notificationService)
        {
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
            _RecordId = parameter.RecordId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The type argument and FieldRecordType.CropProtection are both passed, so the query
            // is for a crop protection record with this id.
            var record = await FieldRecordsManager.QuerySingleFor<CropProtectionRecord>(FieldId, _RecordId, FieldRecordType.CropProtection);
            if (record == null)
            {
                // A record that cannot be found closes the form at once and leaves Record.Object
                // null.
                await NavigationService.Close(this);
                return;
            }

            // Id is copied too so EditFor gets the record's identity. Any property later added to
            // CropProtectionRecord must also be copied here, or the edited copy will carry its
            // default value.
            Record.Object = new CropProtectionRecord
            {
                Id = record.Id,
                PlantName = record.PlantName,
                ProtectionDate = record.ProtectionDate,
                ProtectionTime = record.ProtectionTime,
                ProtectionProductName = record.ProtectionProductName,
                Area = record.Area,
                ProtectionConcentration = record.ProtectionConcentration,
                Dose = record.Dose,
                DosageMeasureUnit = record.DosageMeasureUnit,
                ProtectionReason = record.ProtectionReason
            };
        }

        protected override Task<bool> SaveRecord(CropProtectionRecord record)
        {
            return FieldRecordsManager.EditFor(FieldId, record);
        }
    }
}
