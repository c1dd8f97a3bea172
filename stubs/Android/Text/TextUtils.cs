// Plain stand-in of android.text.TextUtils (the truncation modes a TextView takes).
namespace Android.Text
{
    public static class TextUtils
    {
        public sealed class TruncateAt
        {
            TruncateAt(string name) { Name = name; }

            public string Name { get; }

            public static TruncateAt End { get; } = new TruncateAt("end");
            public static TruncateAt Start { get; } = new TruncateAt("start");
        }
    }
}
