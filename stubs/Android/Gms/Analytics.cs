// Plain stand-in of Google Play services' analytics: hits are only recorded (GoogleAnalytics.Hits), never sent.
using System.Collections.Generic;
using Android.Content;

namespace Android.Gms.Analytics
{
    public class GoogleAnalytics : Java.Lang.Object
    {
        static readonly GoogleAnalytics _Instance = new GoogleAnalytics();

        /// <summary>Every hit the app's trackers sent, in order.</summary>
        public static List<IDictionary<string, string>> Hits { get; } = new List<IDictionary<string, string>>();

        public int LocalDispatchPeriod { get; private set; }

        public static GoogleAnalytics GetInstance(Context context) => _Instance;

        public void SetLocalDispatchPeriod(int dispatchPeriodInSeconds) => LocalDispatchPeriod = dispatchPeriodInSeconds;

        public Tracker NewTracker(string trackingId) => new Tracker(trackingId);
    }

    public class Tracker : Java.Lang.Object
    {
        readonly Dictionary<string, string> _Fields = new Dictionary<string, string>();

        internal Tracker(string trackingId) { _Fields["&tid"] = trackingId; }

        /// <summary>
        /// This only stores a field. In the real library, enabling exception reporting installs a
        /// handler that sends an exception hit for each uncaught exception; here no hit is recorded
        /// unless the app sends one itself.
        /// </summary>
        public void EnableExceptionReporting(bool enabled) => _Fields["exceptionReporting"] = enabled.ToString();
        public void EnableAdvertisingIdCollection(bool enabled) => _Fields["&aip"] = (!enabled).ToString();
        public void EnableAutoActivityTracking(bool enabled) => _Fields["autoActivityTracking"] = enabled.ToString();
        public void SetScreenName(string screenName) => _Fields["&cd"] = screenName;

        public void Send(IDictionary<string, string> hit)
        {
            var recorded = new Dictionary<string, string>(_Fields);
            foreach (var field in hit)
                recorded[field.Key] = field.Value;
            lock (GoogleAnalytics.Hits)
                GoogleAnalytics.Hits.Add(recorded);
        }
    }

    public static class HitBuilders
    {
        public abstract class HitBuilder<T> : Java.Lang.Object where T : HitBuilder<T>
        {
            protected readonly Dictionary<string, string> Fields = new Dictionary<string, string>();

            protected T Set(string key, string value) { Fields[key] = value; return (T)this; }

            public IDictionary<string, string> Build() => new Dictionary<string, string>(Fields);
        }

        public class EventBuilder : HitBuilder<EventBuilder>
        {
            public EventBuilder() { Set("&t", "event"); }
            public EventBuilder SetCategory(string category) => Set("&ec", category);
            public EventBuilder SetAction(string action) => Set("&ea", action);
            public EventBuilder SetLabel(string label) => Set("&el", label);
        }

        public class ExceptionBuilder : HitBuilder<ExceptionBuilder>
        {
            public ExceptionBuilder() { Set("&t", "exception"); }
            public ExceptionBuilder SetDescription(string description) => Set("&exd", description);
            public ExceptionBuilder SetFatal(bool fatal) => Set("&exf", fatal ? "1" : "0");
        }

        public class ScreenViewBuilder : HitBuilder<ScreenViewBuilder>
        {
            public ScreenViewBuilder() { Set("&t", "screenview"); }
        }
    }
}
