/*
 * The accept command tracks the event, stores the acceptance flag in the configuration repository,
 * publishes an AgreementsChangedMessage and then navigates. The GDPR flag, read from the same
 * repository, decides whether the GDPR screen comes next. Only when GDPR is already accepted does
 * the pro-version check choose between the fields screen and the launch ad screen.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Terms and conditions screen. Accepting stores the consent and moves on to the GDPR screen,
    /// or to the main screen when GDPR was accepted before.
    /// </summary>
    public class TermsAndConditionsViewModel : ViewModelBase
    {
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly ITrackerService _TrackerService;
        private readonly IMvxMessenger _Messenger;
        private readonly IProVersionHelperService _ProVersionHelperService;
        private IEdgeAsyncCommand _AcceptTermsAndConditionsCommand;

        public IEdgeAsyncCommand AcceptTermsAndConditionsCommand
        {
            get => _AcceptTermsAndConditionsCommand;
            set
            {
                if (Equals(_AcceptTermsAndConditionsCommand, value))
                {
                    return;
                }

                _AcceptTermsAndConditionsCommand = value;
                RaisePropertyChanged(() => AcceptTermsAndConditionsCommand);
            }
        }

        public TermsAndConditionsViewModel(IConfigurationRepository configurationRepository,
            ITrackerService trackerService,
            IMvxMessenger messenger,
            IProVersionHelperService proVersionHelperService)
        {
            _ConfigurationRepository = configurationRepository;
            _TrackerService = trackerService;
            _Messenger = messenger;
            _ProVersionHelperService = proVersionHelperService;
            AcceptTermsAndConditionsCommand = new EdgeAsyncCommand(AcceptTermsAndConditionsCommandHandler);
        }

        /// <summary>
        /// MainViewModel stops at this screen, so the next screen is chosen here as it would have
        /// chosen it.
        /// </summary>
        private async Task AcceptTermsAndConditionsCommandHandler()
        {
            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.TermsAndConditionsCategory, "AcceptTermsAndConditionsCommand");
            // The flag is written before the message is published, so a subscriber that reads the
            // repository when the message arrives already sees the acceptance.
            _ConfigurationRepository.SetValue(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted, true);
            _Messenger.Publish(new AgreementsChangedMessage(this));

            // GDPR takes precedence: while it is not accepted, the pro check is never consulted.
            if (!_ConfigurationRepository.GetValue<bool>(SettingKeys.GDPRSettings.IsAccepted))
            {
                await NavigationService.Navigate<GDPRViewModel>();
            }
            else if (_ProVersionHelperService.IsProVersion())
            {
                // Pro users go straight to the fields screen.
                await NavigationService.Navigate<FieldsViewModel>();
            }
            else
            {
                // Non-pro users, with both agreements accepted, see the launch ad screen next.
                await NavigationService.Navigate<LaunchAdViewModel>();
            }
        }
    }
}
