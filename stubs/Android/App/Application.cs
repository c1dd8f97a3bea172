// Plain stand-in of Android's Application: the device sets the application context.
using Android.Content;

namespace Android.App
{
    public class Application : ContextWrapper
    {
        /// <summary>The application context; the device program sets it before the app starts.</summary>
        public static Context Context { get; set; }
    }
}
