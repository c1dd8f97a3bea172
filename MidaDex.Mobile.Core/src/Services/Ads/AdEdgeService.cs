/*
 * Handles ads described by AdData. It reads their image and viewed URLs and, on a tap, records a
 * tracking event and opens the redirect link if one is set. Each method casts its argument to
 * AdData, so any other IAdData implementation throws InvalidCastException.
 */
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Configuration;

namespace MidaDex.Mobile.Core.Services.Ads
{
	public class AdEdgeService : IAdEdgeService
	{
		protected readonly ITrackerService TrackerService;
		private readonly IDeviceService _deviceService;

	    public AdEdgeService(ITrackerService trackerService, IDeviceService deviceService)
	    {
		    TrackerService = trackerService;
		    _deviceService = deviceService;
	    }

		public virtual string GetImageUrl(IAdData adData)
		{
			var data = (AdData) adData;
			return data.BannerUrl;
		}

		public virtual string GetViewedUrl(IAdData adData)
		{
			var data = (AdData) adData;
			return data.ViewedUrl;
		}

		public virtual void BannerTapped(IAdData adData)
		{
			// Tracking runs before the cast, so the tap is recorded even if the cast then fails.
			Track();

			var data = (AdData) adData;

			if (!string.IsNullOrEmpty(data.RedirectUrl))
				_deviceService.OpenUri(data.RedirectUrl);
		}

		protected virtual void Track()
		{
			TrackerService.TrackEvent(GoogleAnalyticsEventConsts.AdCategory, "AdEdgeServiceBannerTapped");
		}
	}
}
