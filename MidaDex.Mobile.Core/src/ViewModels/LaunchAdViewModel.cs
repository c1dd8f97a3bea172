/*
 * Shows an interstitial ad at launch and then moves on to the fields list. Initialize loads the ad
 * data and goes straight to FieldsViewModel when the ad type is AdMob, Undefined or NoAd. For any
 * other type the ad stays shown until CloseCommand navigates to the same screen.
 */
using MidaDex.Mobile.Core.Command;
using MidaDex.Mobile.Core.Extensions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using System.Windows.Input;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.ViewModels
{
    public class LaunchAdViewModel : ViewModelBaseWithAds
    {
        public LaunchAdViewModel(IConfigService configService)
        {
            // The property initializer value of 7 is set before this constructor body runs, and
            // the configured value always overwrites it here.
            this.CloseInactivityThreshold = configService.GetValue<int>(ConfigConsts.InterstitialAdsCloseInactivityThreshold);
            this.CloseCommand = new EdgeAsyncCommand(this.CloseCommandHandler);
        }

        public ICommand CloseCommand { get; }
        public int CloseInactivityThreshold { get; } = 7;

        public override async Task Initialize()
        {
            this.AdData = await AdDataProviderService.GetInterstitialAdData();
            if (AdData.AdType == AdType.AdMob || AdData.AdType == AdType.Undefined || AdData.AdType == AdType.NoAd)
            {
                await NavigationService.NavigateAsync<FieldsViewModel>();
            }
        }

        private async Task CloseCommandHandler()
        {
            await NavigationService.NavigateAsync<FieldsViewModel>();
        }
    }
}
