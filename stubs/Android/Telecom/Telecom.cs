// Plain stand-in of the android.telecom namespace (imported by the head; no type of it is used).
namespace Android.Telecom
{
    internal static class NamespaceHolder
    {
    }
}
