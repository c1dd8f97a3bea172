/*
 * Add variant of the crop protection form: the constructor seeds a fresh record and SaveRecord
 * sends it through AddFor. MvvmCross calls Prepare after construction, so FieldId is set before
 * the save command can run.
 */
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// Adds a crop protection record to a field; the form starts at the current date and time.
    /// </summary>
    public class AddCropProtectionRecordViewModel : CropProtectionRecordViewModelBase,
        IMvxViewModel<AddCropProtectionRecordViewModel.InitParams>
    {
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }

        public AddCropProtectionRecordViewModel(IFieldRecordsManager fieldRecordsManager,
            ICropProtectionRecordNotificationService notificationService)
            : base(fieldRecordsManager, notificationService)
        {
            // DateTime.Now is read once so the date and the time come from the same instant;
            // seconds are dropped, so 14:37:52 becomes 14:37:00.
            var now = DateTime.Now;
            Record.Object = new CropProtectionRecord
            {
                ProtectionDate = now.Date,
                ProtectionTime = new TimeSpan(now.Hour, now.Minute, 0),
                DosageMeasureUnit = DosageMeasureUnit.LiterPerHectare
            };
        }

        public void Prepare(InitParams parameter)
        {
            FieldId = parameter.FieldId;
        }

        protected override Task<bool> SaveRecord(CropProtectionRecord record)
        {
            // Returns the manager's bool, which the base class uses to decide whether the form
            // closes.
            return FieldRecordsManager.AddFor(FieldId, record);
        }
    }
}
