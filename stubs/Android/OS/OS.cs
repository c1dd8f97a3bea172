// Plain stand-in of android.os: the saved-state bundle and the device's build information.
using System.Collections.Generic;

namespace Android.OS
{
    public class Bundle : Java.Lang.Object
    {
        readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public void PutString(string key, string value) => _Values[key] = value;

        public string GetString(string key) { string v; return _Values.TryGetValue(key, out v) ? v : null; }
    }

    public static class Build
    {
        public static string Brand => "device";
        public static string Model => "Text device";
    }
}
