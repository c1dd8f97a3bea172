namespace MidaDex.Mobile.Core.Configutation
{
    public class GoogleAnalitycsTrackerServiceConsts
    {
        private const string Prefix = nameof(GoogleAnalitycsTrackerServiceConsts) + ".";

        // Keys
        public const string AndroidTrackingId = Prefix + nameof(AndroidTrackingId);

        public const string AndroidTrackingIdPro = Prefix + nameof(AndroidTrackingIdPro);

        public const string AndroidDispatchPeriod = Prefix + nameof(AndroidDispatchPeriod);

        public const string AppEvent = Prefix + nameof(AppEvent);
    }
}
