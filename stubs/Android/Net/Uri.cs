// Plain stand-in of android.net.Uri: a parsed URI string.
namespace Android.Net
{
    public class Uri : Java.Lang.Object
    {
        readonly string _Value;

        Uri(string value) { _Value = value; }

        public static Uri Parse(string uriString) => new Uri(uriString ?? throw new System.ArgumentNullException(nameof(uriString)));

        public string Scheme => _Value.Contains(":") ? _Value.Substring(0, _Value.IndexOf(':')) : null;

        public override string ToString() => _Value;
    }
}
