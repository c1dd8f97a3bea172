/*
 * Builds a banner ad view for the main page from ad data supplied by IAdDataProviderService, and
 * chooses an AdMob or AdEdge view by the data's AdType. GetAdView blocks until the async provider
 * returns. CreateEdgeAdView stacks a "viewed" image under a clickable banner image, and both
 * images load from URLs in the background.
 */
using Android.Content;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Ads;
using Android.Gms.Ads;
using Android.Views;
using FFImageLoading.Views;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Configuration;
using FFImageLoading;
using Android.Widget;
using Android.Gms.Ads.Doubleclick;
using Android.OS;
using System;
using Plugin.CurrentActivity;

namespace MidaDex.Mobile.Droid.Services
{
    public partial class NativeAdMobCoordinator
    {
        #region fields
        private readonly IAdDataProviderService _adDataProviderService;

        private readonly IAdMobService _adMobService;

        private readonly IAdEdgeService _edgeAdService;

        /// <summary>
        /// Page key passed to the ad data provider to pick the main page's banner.
        /// </summary>
        private const string _adPageName = "MainViewModel";
        #endregion

        #region ctor
        public NativeAdMobCoordinator(
            IAdDataProviderService adDataProviderService,
            IAdMobService adMobService,
            IAdEdgeService edgeAdService)
        {
            _adDataProviderService = adDataProviderService;
            _adMobService = adMobService;
            _edgeAdService = edgeAdService;
        }
        #endregion


        #region public
        /// <summary>
        /// Get ad view with loaded image
        /// </summary>
        /// <param name="context"></param>
        /// <returns></returns>
        public View GetAdView(Context context)
        {
            // Task.Run moves the await to the thread pool so the awaited call does not try to
            // resume on a blocked calling thread. .Result then blocks until data arrives and wraps
            // any failure in an AggregateException.
            IAdData adData = Task.Run(async () => await _adDataProviderService.GetBannerAdData(_adPageName)).Result;

            // No data, or any other ad type, gives null, which means no ad view.
            if (adData != null && (adData.AdType == AdType.AdMob || adData.AdType == AdType.AdEdge))
            {
                switch (adData.AdType)
                {
                    case AdType.AdMob:
                        return CreateAdView(context, adData);
                    case AdType.AdEdge:
                        return CreateEdgeAdView(context, adData);
                    default:
                        return null;
                }
            }

            return null;
        }
        #endregion

        #region private
        private View CreateEdgeAdView(Context context, IAdData adData)
        {
            // Both URLs come from the edge service: one for the banner and one for the "viewed"
            // image.
            var imageUri = _edgeAdService.GetImageUrl(adData);
			var viewedImageUri = _edgeAdService.GetViewedUrl(adData);

			var adImage = new ImageViewAsync(context);
            adImage.Clickable = true;
            // Taps on the banner image are reported to the edge service with that ad's data.
            adImage.Click += (sender, args) =>
            {
                _edgeAdService.BannerTapped(adData);
            };

			var viewedAdImage = new ImageViewAsync(context);

			var adLayout = new RelativeLayout(context);
			adLayout.Clickable = true;
            adLayout.LayoutParameters = new RelativeLayout.LayoutParams(
                ViewGroup.LayoutParams.MatchParent,
                ViewGroup.LayoutParams.WrapContent);

			// Children added later draw on top, so the banner image covers the "viewed" image.
			// Both fill the width and wrap their height.
			adLayout.AddView(viewedAdImage, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
            adLayout.AddView(adImage, ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);

			// The layout is returned at once. The images fill in as they load, banner first, then
			// the "viewed" image.
			Task.Run(async () =>
            {
                await ImageService.Instance.LoadUrl(imageUri).IntoAsync(adImage);
                await ImageService.Instance.LoadUrl(viewedImageUri).IntoAsync(viewedAdImage);
            });

			return adLayout;
        }
        #endregion
    }
}
