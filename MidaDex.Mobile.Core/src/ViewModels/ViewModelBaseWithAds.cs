using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Ads;
using MvvmCross.IoC;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of the view models whose page shows an ad. Initialize loads the page's banner data;
    /// the ad services are filled by property injection.
    /// </summary>
    public abstract class ViewModelBaseWithAds : ViewModelBase
    {
        private IAdData _AdData;

        /// <summary>
        /// Ad shown by the page's ad placeholder.
        /// </summary>
        public IAdData AdData
        {
            get => _AdData;
            set
            {
                if (Equals(_AdData, value))
                {
                    return;
                }

                _AdData = value;
                RaisePropertyChanged(() => AdData);
            }
        }

        [MvxInject]
        public IAdDataProviderService AdDataProviderService { get; set; }

        [MvxInject]
        public IProVersionHelperService ProVersionHelperService { get; set; }

        /// <summary>
        /// Loads the banner for this view model's page; the service maps "XViewModel" to "XPage".
        /// </summary>
        public override async Task Initialize()
        {
            await base.Initialize();
            AdData = await AdDataProviderService.GetBannerAdData(GetType().Name);
        }
    }
}
