// Plain stand-in of java.util.Locale: the device's locale (set with the device's --lang option).
namespace Java.Util
{
    public class Locale : Java.Lang.Object
    {
        readonly string _Name;

        public Locale(string name) { _Name = name; }

        /// <summary>The device's locale, e.g. "en" or "pt_BR".</summary>
        public static Locale Default => new Locale(Android.Runtime.DeviceHost.Language);

        public override string ToString() => _Name;
    }
}
