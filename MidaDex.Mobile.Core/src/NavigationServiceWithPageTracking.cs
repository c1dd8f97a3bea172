/*
 * Extends the MvvmCross navigation service so that each of the three overridden Navigate paths
 * reports a page view before the base class navigates. Every override turns the requested view
 * model type into a page name, passes it to the tracker, and then forwards its arguments unchanged
 * to the matching base overload.
 */
using System.Threading;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace MidaDex.Mobile.Core
{
    public class NavigationServiceWithPageTracking: MvxNavigationService
    {
        private readonly ITrackerService _trackerService;

        public NavigationServiceWithPageTracking(
            IMvxNavigationCache navigationCache,
            IMvxViewModelLoader viewModelLoader, 
            ITrackerService trackerService) :base(navigationCache, viewModelLoader)
        {
            _trackerService = trackerService;
        }

        protected override Task<bool> Navigate(MvxViewModelRequest request, IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            // The page is tracked before the base call, so a navigation that is later cancelled or
            // fails is still counted.
            TrackPage(ExtractPageName(request));

            return base.Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        protected override Task<TResult> Navigate<TResult>(MvxViewModelRequest request, IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            TrackPage(ExtractPageName(request));

            return base.Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        protected override Task<TResult> Navigate<TParameter, TResult>(MvxViewModelRequest request, IMvxViewModel<TParameter, TResult> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default, MvvmCross.Navigation.EventArguments.IMvxNavigateEventArgs args = null)
        {
            TrackPage(ExtractPageName(request));

            return base.Navigate(request, viewModel, param, presentationBundle, cancellationToken, args);
        }

        private void TrackPage(string pageName)
        {
            // When no tracker was injected, tracking is skipped and navigation goes on.
            _trackerService?.TrackPage(pageName);
        }

        /// <summary>
        /// Since there is no Page analogy in MvvmCross, the ViewModel name is used instead of a Page name.
        /// </summary>
        /// <returns>The page name.</returns>
        /// <param name="request">Request.</param>
        private static string ExtractPageName(MvxViewModelRequest request)
        {
            // Replace swaps every occurrence of the text, not only the suffix. For example,
            // "MainViewModel" becomes "MainPage", while a type named "ViewModelListViewModel"
            // would become "PageListPage".
            return request.ViewModelType.Name.Replace("ViewModel", "Page");
        }
    }
}
