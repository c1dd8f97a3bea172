// Plain stand-in of Plugin.CurrentActivity: the current activity is the top of the device's activity stack.
using Android.App;
using Android.Content;
using Android.Runtime;

namespace Plugin.CurrentActivity
{
    public interface ICurrentActivity
    {
        Activity Activity { get; set; }
        Context AppContext { get; }
    }

    public static class CrossCurrentActivity
    {
        public static ICurrentActivity Current { get; } = new DeviceCurrentActivity();

        sealed class DeviceCurrentActivity : ICurrentActivity
        {
            Activity _Set;

            public Activity Activity
            {
                get => DeviceHost.CurrentActivity ?? _Set;
                set => _Set = value;
            }

            public Context AppContext => Application.Context;
        }
    }
}
