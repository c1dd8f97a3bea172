/*
 * Initialize first awaits the helper's status check and then copies three values from the helper
 * into bindable properties. Each SubscriptionChangedMessage from the messenger repeats that copy
 * without a new check. The messenger token is kept in a field, and Dispose releases it to end the
 * subscription.
 */
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Shows the pro subscription as the pro-version helper reports it, after asking it to check
    /// the subscription's status. Holds a messenger subscription, so Dispose must run.
    /// </summary>
    public class SubscriptionViewModel : ViewModelBase, IDisposable
    {
        private readonly IProVersionHelperService _ProVersionHelperService;
        /// <summary>
        /// Kept so Dispose can end the messenger subscription; after that,
        /// SubscriptionChangedMessageHandler no longer runs for new messages.
        /// </summary>
        private readonly MvxSubscriptionToken _SubscriptionToken;
        private bool _IsProSubscriptionActive;
        private SubscriptionInfo _ProVersionSubscriptionInfo;
        private bool _AutoReneval;

        public bool IsProSubscriptionActive
        {
            get => _IsProSubscriptionActive;
            set
            {
                if (_IsProSubscriptionActive == value)
                {
                    return;
                }

                _IsProSubscriptionActive = value;
                RaisePropertyChanged(() => IsProSubscriptionActive);
            }
        }

        public SubscriptionInfo ProVersionSubscriptionInfo
        {
            get => _ProVersionSubscriptionInfo;
            set
            {
                if (Equals(_ProVersionSubscriptionInfo, value))
                {
                    return;
                }

                _ProVersionSubscriptionInfo = value;
                RaisePropertyChanged(() => ProVersionSubscriptionInfo);
            }
        }

        public bool AutoReneval
        {
            get => _AutoReneval;
            set
            {
                if (_AutoReneval == value)
                {
                    return;
                }

                _AutoReneval = value;
                RaisePropertyChanged(() => AutoReneval);
            }
        }

        public SubscriptionViewModel(IProVersionHelperService proVersionHelperService, IMvxMessenger messenger)
        {
            _ProVersionHelperService = proVersionHelperService;
            _SubscriptionToken = messenger.Subscribe<SubscriptionChangedMessage>(SubscriptionChangedMessageHandler);
        }

        public override async Task Initialize()
        {
            await base.Initialize();
            // The check is awaited before ShowSubscription, so the first values shown come from
            // the refreshed status and not from what the helper held before.
            await _ProVersionHelperService.CheckSubscriptionStatus();
            ShowSubscription();
        }

        /// <summary>
        /// Runs on each SubscriptionChangedMessage and only re-reads the helper; it does not call
        /// CheckSubscriptionStatus again.
        /// </summary>
        private void SubscriptionChangedMessageHandler(SubscriptionChangedMessage obj)
        {
            ShowSubscription();
        }

        private void ShowSubscription()
        {
            // Validity comes from the helper's own check, separately from SubscriptionInfo, so the
            // two can disagree, for example an active flag with null info.
            IsProSubscriptionActive = _ProVersionHelperService.IsProVersionSubscriptionValid();
            ProVersionSubscriptionInfo = _ProVersionHelperService.SubscriptionInfo;
            // Missing info falls back to false. A null SubscriptionInfo gives AutoReneval false,
            // whatever IsProSubscriptionActive says.
            AutoReneval = ProVersionSubscriptionInfo?.AutoReneval ?? false;
        }

        public void Dispose()
        {
            _SubscriptionToken?.Dispose();
        }
    }
}
