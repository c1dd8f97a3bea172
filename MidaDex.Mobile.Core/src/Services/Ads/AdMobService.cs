/*
 * Records AdMob banner taps and full-screen ad taps as tracking events in the ad category, each
 * with its own fixed action name, and does nothing else.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public class AdMobService : IAdMobService
	{
		private readonly ITrackerService _TrackerService;

		public AdMobService(ITrackerService trackerService)
		{
			_TrackerService = trackerService;
		}

		public void BannerTapped()
		{
			_TrackerService.TrackEvent(GoogleAnalyticsEventConsts.AdCategory, "AdMobServiceBannerTapped");
		}

		public void FullScreenAdTapped()
		{
			_TrackerService.TrackEvent(GoogleAnalyticsEventConsts.AdCategory, "AdMobServiceFullScreenAdTapped");
		}
	}
}
