// Stand-in of MvvmCross's binding namespace: 002 only imports it, so it holds nothing the app calls.
namespace MvvmCross.Binding.Bindings.SourceSteps
{
    internal static class MvxBindingNamespace
    {
    }
}
