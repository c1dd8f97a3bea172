// Stand-in of MvvmCross's navigation service (called members only), written from the callers.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation.EventArguments;
using MvvmCross.ViewModels;
using MvvmCross.Views;

namespace MvvmCross.Navigation
{
    /// <summary>
    /// Every public Navigate loads the view model through the loader (construction, Start, Prepare,
    /// Prepare(parameter), Initialize started) and then goes through the protected
    /// <see cref="Navigate(MvxViewModelRequest, IMvxViewModel, IMvxBundle, CancellationToken)"/>,
    /// which asks the presenter to show the page and then awaits Initialize. No lock is held across
    /// a navigation, so view models may navigate from Initialize or in parallel.
    /// </summary>
    public class MvxNavigationService : IMvxNavigationService
    {
        private readonly ConcurrentDictionary<IMvxViewModel, TaskCompletionSource<object>> _PendingResults =
            new ConcurrentDictionary<IMvxViewModel, TaskCompletionSource<object>>();
        private IMvxViewPresenter _ViewPresenter;

        public MvxNavigationService(IMvxNavigationCache navigationCache, IMvxViewModelLoader viewModelLoader)
        {
            NavigationCache = navigationCache;
            ViewModelLoader = viewModelLoader;
        }

        protected IMvxNavigationCache NavigationCache { get; }

        protected IMvxViewModelLoader ViewModelLoader { get; }

        /// <summary>The presenter; when not set, resolved as <see cref="IMvxViewPresenter"/> from the IoC container.</summary>
        public IMvxViewPresenter ViewPresenter
        {
            get => _ViewPresenter ?? Mvx.IoCProvider.Resolve<IMvxViewPresenter>();
            set => _ViewPresenter = value;
        }

        public virtual Task<bool> Navigate<TViewModel>(IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel)) { PresentationValues = presentationBundle };
            var viewModel = ViewModelLoader.LoadViewModel(request, null);
            return Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        public virtual Task<bool> Navigate<TViewModel, TParameter>(TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
            where TViewModel : IMvxViewModel<TParameter>
        {
            var request = new MvxViewModelInstanceRequest(typeof(TViewModel)) { PresentationValues = presentationBundle };
            var viewModel = ViewModelLoader.LoadViewModel(request, param, null);
            return Navigate(request, viewModel, presentationBundle, cancellationToken);
        }

        protected virtual async Task<bool> Navigate(MvxViewModelRequest request, IMvxViewModel viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            if (cancellationToken.IsCancellationRequested)
                return false;

            var instanceRequest = request as MvxViewModelInstanceRequest
                                  ?? new MvxViewModelInstanceRequest(request.ViewModelType) { ParameterValues = request.ParameterValues };
            instanceRequest.ViewModelInstance = viewModel;
            instanceRequest.PresentationValues = presentationBundle ?? request.PresentationValues;

            var shown = await ViewPresenter.Show(instanceRequest).ConfigureAwait(false);

            if (viewModel.InitializeTask != null)
                await viewModel.InitializeTask.ConfigureAwait(false);

            return shown;
        }

        /// <summary>Navigates, then waits until the view model is closed; its result is the default value.</summary>
        protected virtual async Task<TResult> Navigate<TResult>(MvxViewModelRequest request, IMvxViewModelResult<TResult> viewModel, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default)
        {
            var completion = new TaskCompletionSource<object>();
            viewModel.CloseCompletionSource = completion;
            _PendingResults[viewModel] = completion;

            if (!await Navigate(request, (IMvxViewModel)viewModel, presentationBundle, cancellationToken).ConfigureAwait(false))
            {
                _PendingResults.TryRemove(viewModel, out _);
                return default;
            }

            var result = await completion.Task.ConfigureAwait(false);
            return result is TResult typed ? typed : default;
        }

        /// <summary>
        /// The args argument is ignored and no navigation events are raised in this stub, unlike
        /// MvvmCross, which passes these arguments to its before- and after-navigation events.
        /// </summary>
        protected virtual Task<TResult> Navigate<TParameter, TResult>(MvxViewModelRequest request, IMvxViewModel<TParameter, TResult> viewModel, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default, IMvxNavigateEventArgs args = null)
        {
            return Navigate<TResult>(request, (IMvxViewModelResult<TResult>)viewModel, presentationBundle, cancellationToken);
        }

        public virtual async Task<bool> Close(IMvxViewModel viewModel, CancellationToken cancellationToken = default)
        {
            var closed = await ViewPresenter.Close(viewModel).ConfigureAwait(false);

            // Closing always completes a pending result with null, so a result navigation in this
            // stub ends with its default value, unlike MvvmCross, where the result passed to
            // Close<TResult> is the one returned to the caller.
            if (closed && _PendingResults.TryRemove(viewModel, out var completion))
                completion.TrySetResult(null);

            return closed;
        }
    }
}
