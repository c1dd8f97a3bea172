using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core.ViewModels
{
    /// <summary>
    /// Base of the app's view models. The navigation service is filled by property injection
    /// ([MvxInject], as Setup's IoC options ask) when the view model is built.
    /// </summary>
    public abstract class ViewModelBase : MvxViewModel
    {
        /// <summary>
        /// Navigation used for Navigate, Close and the NavigateAsync extension.
        /// </summary>
        [MvxInject]
        public IMvxNavigationService NavigationService { get; set; }
    }
}
