/*
 * Loads a full-screen interstitial for the given AdMob unit on the current activity and shows it
 * once loading finishes. ShowAd only starts the request. The AdMobViewListener calls AdLoaded,
 * which shows the ad, and AdTapped, which reports the tap to IAdMobService.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Ads;
using MidaDex.Mobile.Droid.Renderers;
using Android.Gms.Ads;
using Plugin.CurrentActivity;

namespace MidaDex.Mobile.Droid.Services
{
    public class InterstitialAdMobService : IInterstitialAdMobService
    {
        #region Private

        private readonly IAdMobService _AdMobService;
        private readonly ICurrentActivity _CurrentActivity;
        private InterstitialAd _Ad;

        #endregion

        public InterstitialAdMobService(IAdMobService adMobService, ICurrentActivity currentActivity)
        {
            _AdMobService = adMobService;
            _CurrentActivity = currentActivity;
        }

        public void ShowAd(AdMobData adData)
        {
            // Each call replaces _Ad, so AdLoaded shows whichever ad was created last.
            _Ad = new InterstitialAd(_CurrentActivity.Activity)
            {
                AdUnitId = adData.UnitId,
                AdListener = new AdMobViewListener(null, AdLoaded, AdTapped, null)
            };

            var request = new AdRequest.Builder().Build();

            _Ad.LoadAd(request);
        }

        private void AdLoaded()
        {
            _Ad.Show();
        }

        private void AdTapped()
        {
            _AdMobService.FullScreenAdTapped();
        }
    }
}
