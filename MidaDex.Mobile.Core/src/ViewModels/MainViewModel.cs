/*
 * Hosts the main screen and, the first time it appears, opens the menu and then one first content
 * screen. The content screen is chosen from the stored agreement flags and the pro status. Terms
 * are checked first, then GDPR. Only when both are accepted does the user get the fields list (pro
 * version) or the launch ad (non-pro version).
 */
using System;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Plugin.Messenger;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Extensions;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class MainViewModel : ViewModelBase
    {
        private bool _childrenInitialized;
        private bool _viewAppeared;
        private readonly IConfigurationRepository _ConfigurationRepository;
        private readonly IProVersionHelperService _ProVersionHelperService;

        public MainViewModel(IConfigurationRepository configurationRepository, IProVersionHelperService proVersionHelperService)
        {
            _ConfigurationRepository = configurationRepository;
            _ProVersionHelperService = proVersionHelperService;
        }

        /// <summary>
        /// ViewAppeared can run many times, for example each time the view comes back into view.
        /// The flag in InitChildren makes the navigation happen only once.
        /// </summary>
        public override async void ViewAppeared()
        {
            base.ViewAppeared();

            await InitChildren();
        }

        private async Task InitChildren()
        {
            if (_childrenInitialized)
                return;

            // The flag is set before the first await, so a second appearance during navigation
            // returns early instead of navigating again.
            _childrenInitialized = true;

            await NavigationService.Navigate<MainMenuViewModel>();

            // Each missing agreement stops the sequence at its own screen. For example, with terms
            // accepted and GDPR not accepted, the menu opens, then the GDPR screen, and neither
            // the fields list nor the launch ad is shown.
            if (!_ConfigurationRepository.GetValue<bool>(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted))
            {
                await NavigationService.Navigate<TermsAndConditionsViewModel>();
                return;
            }

            if (!_ConfigurationRepository.GetValue<bool>(SettingKeys.GDPRSettings.IsAccepted))
            {
                await NavigationService.Navigate<GDPRViewModel>();
                return;
            }

            if (_ProVersionHelperService.IsProVersion())
            {
                await NavigationService.Navigate<FieldsViewModel>();
            }
            else
            {
                await NavigationService.Navigate<LaunchAdViewModel>();
            }
        }
    }
}
