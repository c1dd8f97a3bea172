/*
 * Picks the first screen at launch: the terms and conditions screen until they are accepted, then
 * the GDPR screen until it is accepted, then the main screen for pro users or a launch ad screen
 * for everyone else. Each consent check returns right after navigating, so only one screen is
 * opened per call.
 */
using System;

using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Repositories;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core
{
    public class AgroCustomAppStart : MvxAppStart
    {
        [SuppressMessage("ReSharper", "ExceptionNotDocumented")]
        protected override async Task NavigateToFirstViewModel(object hint = null)
        {
            var configRepository = Mvx.IoCProvider.Resolve<IConfigurationRepository>();
            // The order of the checks sets the order of the consent screens, so a user who has
            // accepted neither is sent to the terms first.
            if (!configRepository.GetValue<bool>(SettingKeys.TermsAndConditionsSettings.TermsAndConditionsAccepted))
            {
                await NavigationService.Navigate<TermsAndConditionsViewModel>();
                return;
            }

            if (!configRepository.GetValue<bool>(SettingKeys.GDPRSettings.IsAccepted))
            {
                await NavigationService.Navigate<GDPRViewModel>();
                return;
            }

            var proVersionHelper = Mvx.IoCProvider.Resolve<IProVersionHelperService>();
            // Pro users skip the ad screen and go straight to the main view model.
            if (proVersionHelper.IsProVersion())
            {
                await NavigationService.Navigate<MainViewModel>();
            }
            else
            {
                await NavigationService.Navigate<LaunchAdViewModel>();
            }
        }

        public AgroCustomAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService)
        {
        }
    }
}
