/*
 * Shared core of the crop protection add and edit forms. Subclasses put the record into
 * Record.Object: the add form does this in its constructor, the edit form in Initialize. The save
 * command runs Validate, then the subclass's SaveRecord, and closes the screen only when that
 * returns true. FieldId is set by the subclasses' Prepare and read by their SaveRecord.
 */
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Notifications;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// The crop protection record form shared by adding and editing: the record under edit,
    /// its validation, save and cancel.
    /// </summary>
    public abstract class CropProtectionRecordViewModelBase : ViewModelBaseWithAds
    {
        protected readonly IFieldRecordsManager FieldRecordsManager;
        private readonly ICropProtectionRecordNotificationService _NotificationService;
        /// <summary>
        /// Starts out non-null, so bindings to Record.Object resolve before a record is loaded;
        /// Object itself stays null until a subclass fills it.
        /// </summary>
        private ObservableWrapper<CropProtectionRecord> _Record = new ObservableWrapper<CropProtectionRecord>();
        private IEdgeAsyncCommand _SaveRecordCommand;
        private IEdgeAsyncCommand _CancelCommand;
        protected Guid FieldId;

        /// <summary>
        /// The form binds Record.Object.*.
        /// </summary>
        public ObservableWrapper<CropProtectionRecord> Record
        {
            get => _Record;
            set
            {
                if (Equals(_Record, value))
                {
                    return;
                }

                _Record = value;
                RaisePropertyChanged(() => Record);
            }
        }

        public IEdgeAsyncCommand SaveRecordCommand
        {
            get => _SaveRecordCommand;
            set
            {
                if (Equals(_SaveRecordCommand, value))
                {
                    return;
                }

                _SaveRecordCommand = value;
                RaisePropertyChanged(() => SaveRecordCommand);
            }
        }

        public IEdgeAsyncCommand CancelCommand
        {
            get => _CancelCommand;
            set
            {
                if (Equals(_CancelCommand, value))
                {
                    return;
                }

                _CancelCommand = value;
                RaisePropertyChanged(() => CancelCommand);
            }
        }

        protected CropProtectionRecordViewModelBase(IFieldRecordsManager fieldRecordsManager,
            ICropProtectionRecordNotificationService notificationService)
        {
            FieldRecordsManager = fieldRecordsManager;
            _NotificationService = notificationService;
            SaveRecordCommand = new EdgeAsyncCommand(SaveRecordCommandHandler);
            CancelCommand = new EdgeAsyncCommand(CancelCommandHandler);
        }

        /// <summary>
        /// Every field of the form but the concentration is required; area and dose must be above
        /// zero.
        /// </summary>
        public bool Validate()
        {
            var record = Record?.Object;
            // A null record, for example while the edit form is still loading, fails like an empty
            // form. The negated comparisons reject zero and negatives, so an area of 0 fails. If
            // Area or Dose is nullable, a missing value fails too, because a lifted comparison
            // with null is false.
            if (record == null
                || string.IsNullOrWhiteSpace(record.PlantName)
                || string.IsNullOrWhiteSpace(record.ProtectionProductName)
                || !(record.Area > 0)
                || !(record.Dose > 0)
                || string.IsNullOrWhiteSpace(record.ProtectionReason))
            {
                // One message covers every failed check, so the user is not told which field is
                // wrong.
                _NotificationService.NotifyAllFieldsAreRequired();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sends the record; true when the server took it.
        /// </summary>
        protected abstract Task<bool> SaveRecord(CropProtectionRecord record);

        private async Task SaveRecordCommandHandler()
        {
            // Validation runs first, so nothing that fails it reaches SaveRecord or the manager.
            if (!Validate())
            {
                return;
            }

            // The form stays open with the entered values when the save fails.
            if (await SaveRecord(Record.Object))
            {
                await NavigationService.Close(this);
            }
        }

        private async Task CancelCommandHandler()
        {
            // Cancel closes without saving. Because the edit form works on a copy, this leaves the
            // stored record untouched.
            await NavigationService.Close(this);
        }
    }
}
