// Stand-in of MvvmCross's logging namespace: 002 only imports it, so it holds nothing the app calls.
namespace MvvmCross.Logging
{
    internal static class MvxLogNamespace
    {
    }
}
