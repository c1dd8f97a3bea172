namespace MidaDex.Mobile.Core.Configuration
{
    public class GoogleAnalyticsTrackerServiceConsts
    {
        // The settings keys keep the spelling they are stored under in Config.xml.
        private const string Prefix = "GoogleAnalitycsTrackerServiceConsts.";

        // Keys
        public const string AndroidTrackingId = Prefix + nameof(AndroidTrackingId);

        public const string AndroidTrackingIdPro = Prefix + nameof(AndroidTrackingIdPro);

        public const string AndroidDispatchPeriod = Prefix + nameof(AndroidDispatchPeriod);

        public const string AppEvent = Prefix + nameof(AppEvent);
    }
}
