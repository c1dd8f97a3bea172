/*
 * Backs the GDPR consent screen and handles its two answers. Accepting first registers the user.
 * Only if registration succeeds does it track the acceptance, store the accepted flag in
 * configuration, open the tutorial and publish an AgreementsChangedMessage. Cancelling closes this
 * screen without storing anything.
 */
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using System.Threading.Tasks;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class GDPRViewModel : ViewModelBase
    {
        private readonly IUserManagementService _UserManagementService;
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly ITrackerService _TrackerService;
        private readonly IMvxMessenger _Messenger;
        private IEdgeAsyncCommand _acceptGDPRCommand;
        private IEdgeAsyncCommand _cancelGDPRCommand;

        public IEdgeAsyncCommand AcceptGDPRCommand
        {
            get => _acceptGDPRCommand;
            set
            {
                if (Equals(_acceptGDPRCommand, value))
                {
                    return;
                }

                _acceptGDPRCommand = value;
                RaisePropertyChanged(() => AcceptGDPRCommand);
            }
        }

        public IEdgeAsyncCommand CancelGDPRCommand
        {
            get => _cancelGDPRCommand;
            set
            {
                if (Equals(_cancelGDPRCommand, value))
                {
                    return;
                }

                _cancelGDPRCommand = value;
                RaisePropertyChanged(() => CancelGDPRCommand);
            }
        }

        public GDPRViewModel(IConfigurationRepository configurationRepository,
            ITrackerService trackerService,
            IMvxMessenger messenger,
            IUserManagementService userManagementService)
        {
            _UserManagementService = userManagementService;
            _ConfigurationRepository = configurationRepository;
            _TrackerService = trackerService;
            _Messenger = messenger;
            AcceptGDPRCommand = new EdgeAsyncCommand(AcceptGDPRCommandHandler);
            CancelGDPRCommand = new EdgeAsyncCommand(CancelGDPRCommandHandler);
        }

        private async Task CancelGDPRCommandHandler()
        {
            await NavigationService.Close(this);
        }

        /// <summary>
        /// A failed registration ends here and leaves the user on this screen with nothing stored.
        /// The flag is saved before navigating. The AgreementsChangedMessage is published only
        /// after the tutorial navigation has been awaited.
        /// </summary>
        private async Task AcceptGDPRCommandHandler()
        {
            if (!await this._UserManagementService.RegisterUser())
            {
                return;
            }

            _TrackerService.TrackEvent(GoogleAnalyticsEventConsts.GDPRCategory, "AcceptGDPRCommand");
            _ConfigurationRepository.SetValue(SettingKeys.GDPRSettings.IsAccepted, true);
            await NavigationService.Navigate<TutorialViewModel, TutorialViewModel.Params>(new TutorialViewModel.Params(true));
            _Messenger.Publish(new AgreementsChangedMessage(this));
        }
    }
}
