/*
 * Record list of one field. Initialize loads the records through the manager. Pull to refresh
 * clears the shared records cache first, and a RecordAddedMessage or RecordEditedMessage from the
 * messenger triggers the same reload while the view model lives. Add always opens the crop
 * protection add form, while edit picks the form by the record's Type. Prepare must run before
 * Initialize, because every query uses _FieldId.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels.FieldRecords
{
    /// <summary>
    /// Records of one field. Adding and editing open their own forms; the list reloads when a
    /// record is added or edited. Dispose must run to release the messenger subscriptions.
    /// </summary>
    public class FieldRecordsViewModel : ViewModelBaseWithAds,
        IMvxViewModel<FieldRecordsViewModel.InitParams>,
        IDisposable
    {
        public class InitParams
        {
            public Guid FieldId { get; }

            public InitParams(Guid fieldId)
            {
                FieldId = fieldId;
            }
        }

        private readonly IFieldRecordsManager _FieldRecordsManager;
        private readonly IFieldsRecordsCache _FieldsRecordsCache;
        /// <summary>
        /// MvvmCross messenger subscriptions last only while their token is referenced, so the
        /// tokens are kept here until Dispose.
        /// </summary>
        private readonly IList<MvxSubscriptionToken> _SubscriptionTokens = new List<MvxSubscriptionToken>();
        private Guid _FieldId;
        private IList<IFieldRecord> _Records;
        private bool _IsRefreshing;
        private IEdgeAsyncCommand _RefreshRecordsCommand;
        private IEdgeAsyncCommand _AddRecordCommand;
        private IEdgeAsyncCommand<IFieldRecord> _EditRecordCommand;

        public IList<IFieldRecord> Records
        {
            get => _Records;
            set
            {
                if (Equals(_Records, value))
                {
                    return;
                }

                _Records = value;
                RaisePropertyChanged(() => Records);
            }
        }

        public bool IsRefreshing
        {
            get => _IsRefreshing;
            set
            {
                if (_IsRefreshing == value)
                {
                    return;
                }

                _IsRefreshing = value;
                RaisePropertyChanged(() => IsRefreshing);
            }
        }

        public IEdgeAsyncCommand RefreshRecordsCommand
        {
            get => _RefreshRecordsCommand;
            set
            {
                if (Equals(_RefreshRecordsCommand, value))
                {
                    return;
                }

                _RefreshRecordsCommand = value;
                RaisePropertyChanged(() => RefreshRecordsCommand);
            }
        }

        public IEdgeAsyncCommand AddRecordCommand
        {
            get => _AddRecordCommand;
            set
            {
                if (Equals(_AddRecordCommand, value))
                {
                    return;
                }

                _AddRecordCommand = value;
                RaisePropertyChanged(() => AddRecordCommand);
            }
        }

        public IEdgeAsyncCommand<IFieldRecord> EditRecordCommand
        {
            get => _EditRecordCommand;
            set
            {
                if (Equals(_EditRecordCommand, value))
                {
                    return;
                }

                _EditRecordCommand = value;
                RaisePropertyChanged(() => EditRecordCommand);
            }
        }

        public FieldRecordsViewModel(IFieldRecordsManager fieldRecordsManager, IFieldsRecordsCache fieldsRecordsCache, IMvxMessenger messenger)
        {
            _FieldRecordsManager = fieldRecordsManager;
            _FieldsRecordsCache = fieldsRecordsCache;
            RefreshRecordsCommand = new EdgeAsyncCommand(RefreshRecordsCommandHandler);
            AddRecordCommand = new EdgeAsyncCommand(AddRecordCommandHandler);
            EditRecordCommand = new EdgeAsyncCommand<IFieldRecord>(EditRecordCommandHandler);
            // Subscriptions start at construction. Each message causes a full reload rather than
            // an in-place change to the list.
            _SubscriptionTokens.Add(messenger.Subscribe<RecordAddedMessage>(RecordAddedMessageHandler));
            _SubscriptionTokens.Add(messenger.Subscribe<RecordEditedMessage>(RecordEditedMessageHandler));
        }

        public void Prepare(InitParams parameter)
        {
            _FieldId = parameter.FieldId;
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // Initialize awaits the first load, so Records is filled before initialization
            // completes.
            await RefreshRecords();
        }

        /// <summary>
        /// async void is what the messenger's callback allows. The sender does not await the
        /// reload, and any exception the reload throws is not caught here.
        /// </summary>
        private async void RecordAddedMessageHandler(RecordAddedMessage message)
        {
            await RefreshRecords();
        }

        private async void RecordEditedMessageHandler(RecordEditedMessage message)
        {
            await RefreshRecords();
        }

        /// <summary>
        /// Pull to refresh drops the cached records first, so the list comes from the server. The
        /// indicator is reset even when the reload throws.
        /// </summary>
        private async Task RefreshRecordsCommandHandler()
        {
            // Set first so the pull-to-refresh indicator stays on for the whole reload.
            IsRefreshing = true;
            _FieldsRecordsCache.ClearCache();
            try
            {
                await RefreshRecords();
            }
            finally
            {
                IsRefreshing = false;
            }
        }

        private async Task AddRecordCommandHandler()
        {
            // Crop protection is the only record type there is.
            await NavigationService.Navigate<AddCropProtectionRecordViewModel, AddCropProtectionRecordViewModel.InitParams>(
                new AddCropProtectionRecordViewModel.InitParams(_FieldId));
        }

        private async Task EditRecordCommandHandler(IFieldRecord record)
        {
            // A record without an id cannot be opened for editing, so the tap is ignored.
            if (record?.Id == null)
            {
                return;
            }

            // A type with no case here falls through without navigating; any new record type needs
            // its own case and form.
            switch (record.Type)
            {
                case FieldRecordType.CropProtection:
                    await NavigationService.Navigate<EditCropProtectionRecordViewModel, EditCropProtectionRecordViewModel.InitParams>(
                        new EditCropProtectionRecordViewModel.InitParams(_FieldId, record.Id.Value));
                    break;
            }
        }

        private async Task RefreshRecords()
        {
            // The list is replaced rather than changed in place, and that replacement is what
            // makes the setter raise PropertyChanged. Equals on an ordinary list compares
            // references, so getting the same instance back raises nothing.
            Records = await _FieldRecordsManager.QueryFor(_FieldId);
        }

        public void Dispose()
        {
            // Disposing each token ends its subscription; clearing the list makes a second Dispose
            // do nothing.
            foreach (var subscriptionToken in _SubscriptionTokens)
            {
                subscriptionToken.Dispose();
            }
            _SubscriptionTokens.Clear();
        }
    }
}
