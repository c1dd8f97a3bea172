// Plain stand-in of Android's Context: the app's storage folders on the device.
namespace Android.Content
{
    public class Context : Java.Lang.Object
    {
        /// <summary>The app's external cache folder (on the device: a folder under its data folder).</summary>
        public virtual Java.IO.File ExternalCacheDir { get; set; }
    }
}
