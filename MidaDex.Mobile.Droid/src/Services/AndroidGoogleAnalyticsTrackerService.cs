/*
 * Sends Google Analytics hits for events, exceptions and screen views through one Tracker built in
 * the constructor. The tracking id and the local dispatch period come from configuration. Hits are
 * queued and sent on that period.
 */
using System;
using Android.Content;
using Android.Gms.Analytics;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using Xamarin.Forms;

namespace MidaDex.Mobile.Droid.Services
{
	/// <summary>
	/// The tracker service used for Google Analytics
	/// </summary>
    public class AndroidGoogleAnalyticsTrackerService : ITrackerService
    {
        #region fields
        private readonly Tracker _Tracker;
        private readonly IConfigService _ConfigService;
        #endregion

        public AndroidGoogleAnalyticsTrackerService(Context appContext, IConfigService configService)
        {
            _ConfigService = configService;

            string trackingId = _ConfigService.GetValue(GoogleAnalyticsTrackerServiceConsts.AndroidTrackingId);
            // The dispatch period is read as an int and passed to SetLocalDispatchPeriod, which
            // takes seconds.
            int dispatchPeriod = _ConfigService.GetValue<int>(GoogleAnalyticsTrackerServiceConsts.AndroidDispatchPeriod);

            // The application context is used, so the analytics instance is not tied to the
            // lifetime of one activity.
            var analytics = GoogleAnalytics.GetInstance(appContext.ApplicationContext);
            analytics.SetLocalDispatchPeriod(dispatchPeriod);
            _Tracker = analytics.NewTracker(trackingId);

            // Uncaught exceptions and the advertising id are reported. Automatic activity tracking
            // is off, so screens are recorded only through TrackPage.
            _Tracker.EnableExceptionReporting(true);
            _Tracker.EnableAdvertisingIdCollection(true);
            _Tracker.EnableAutoActivityTracking(false);
        }

        #region ITrackerService implement
        public void TrackEvent(string eventCategory, string eventAction)
        {
            // Every event gets the same fixed label; only category and action vary.
            var hitBuilder = new HitBuilders.EventBuilder()
                    .SetCategory(eventCategory)
                    .SetAction(eventAction)
                    .SetLabel(GoogleAnalyticsTrackerServiceConsts.AppEvent);

            var hitData = hitBuilder.Build();

            _Tracker.Send(hitData);
        }

        public void TrackException(Exception e, bool isFatal)
        {
            // Only the exception message is sent as the description, without a stack trace.
            var hitBuilder = new HitBuilders.ExceptionBuilder()
                .SetDescription(e.Message)
                .SetFatal(isFatal);

            var hitData = hitBuilder.Build();

            _Tracker.Send(hitData);
        }

        public void TrackPage(string pageName)
        {
            // The screen name stays set on the tracker, so later event and exception hits also
            // carry the last page name.
            _Tracker.SetScreenName(pageName);

            var hitBuilder = new HitBuilders.ScreenViewBuilder();
            var hitData = hitBuilder.Build();

            _Tracker.Send(hitData);
        }
        #endregion
    }
}
