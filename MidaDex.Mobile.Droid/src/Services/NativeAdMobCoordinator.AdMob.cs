using Android.Content;
using Android.Gms.Ads;
using Android.Views;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Droid.Renderers;

namespace MidaDex.Mobile.Droid.Services
{
    public partial class NativeAdMobCoordinator
    {
        #region private
        /// <summary>
        /// Banner of the AdMob unit named in the ad data; opening it counts as a banner tap.
        /// </summary>
        private View CreateAdView(Context context, IAdData adData)
        {
            var adView = new AdView(context)
            {
                AdSize = AdSize.Banner,
                AdUnitId = ((AdMobData)adData).UnitId,
                AdListener = new AdMobViewListener(_adMobService.BannerTapped)
            };

            adView.LoadAd(new AdRequest.Builder().Build());

            return adView;
        }
        #endregion
    }
}
