// Stand-in of MvvmCross's view-model locators and loader (called members only), written from the callers.
using System;
using System.Threading.Tasks;

namespace MvvmCross.ViewModels
{
    public interface IMvxViewModelLocator
    {
        /// <summary>Builds the view model (constructor injection through the IoC container).</summary>
        IMvxViewModel Load(Type viewModelType);
    }

    public class MvxDefaultViewModelLocator : IMvxViewModelLocator
    {
        public IMvxViewModel Load(Type viewModelType)
        {
            return (IMvxViewModel)Mvx.IoCProvider.IoCConstruct(viewModelType);
        }
    }

    public interface IMvxViewModelLocatorCollection
    {
        IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request);
    }

    public class MvxDefaultViewModelLocatorCollection : IMvxViewModelLocatorCollection
    {
        private readonly IMvxViewModelLocator _DefaultLocator;

        public MvxDefaultViewModelLocatorCollection(IMvxViewModelLocator defaultLocator = null)
        {
            _DefaultLocator = defaultLocator ?? new MvxDefaultViewModelLocator();
        }

        public IMvxViewModelLocator FindViewModelLocator(MvxViewModelRequest request)
        {
            // This is always the one default locator, whatever the request, whereas MvvmCross lets
            // further locators be registered and chosen by request.
            return _DefaultLocator;
        }
    }

    public interface IMvxViewModelLoader
    {
        IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState);

        IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState);
    }

    /// <summary>
    /// Builds the view model, then runs Start, Prepare, Prepare(parameter) and starts Initialize
    /// (kept in <see cref="IMvxViewModel.InitializeTask"/> for the navigation to await).
    /// </summary>
    public class MvxDefaultViewModelLoader : IMvxViewModelLoader
    {
        private readonly IMvxViewModelLocatorCollection _LocatorCollection;

        public MvxDefaultViewModelLoader(IMvxViewModelLocatorCollection locatorCollection = null)
        {
            _LocatorCollection = locatorCollection ?? new MvxDefaultViewModelLocatorCollection();
        }

        public IMvxViewModel LoadViewModel(MvxViewModelRequest request, IMvxBundle savedState)
        {
            // Both LoadViewModel methods ignore savedState and the request's ParameterValues,
            // whereas the MvvmCross lifecycle also passes the parameter values to the view model's
            // Init methods and, when savedState is not null, calls its ReloadState methods.
            var viewModel = Build(request);
            viewModel.Start();
            viewModel.Prepare();
            viewModel.InitializeTask = RunInitialize(viewModel);
            return viewModel;
        }

        public IMvxViewModel LoadViewModel<TParameter>(MvxViewModelRequest request, TParameter param, IMvxBundle savedState)
        {
            var viewModel = Build(request);
            if (!(viewModel is IMvxViewModel<TParameter> withParameter))
                throw new InvalidOperationException($"{viewModel.GetType().FullName} does not take a {typeof(TParameter).FullName} parameter");

            viewModel.Start();
            viewModel.Prepare();
            withParameter.Prepare(param);
            viewModel.InitializeTask = RunInitialize(viewModel);
            return viewModel;
        }

        private IMvxViewModel Build(MvxViewModelRequest request)
        {
            if (request is MvxViewModelInstanceRequest instanceRequest && instanceRequest.ViewModelInstance != null)
                return instanceRequest.ViewModelInstance;

            return _LocatorCollection.FindViewModelLocator(request).Load(request.ViewModelType);
        }

        /// <summary>An exception from Initialize is written to standard error and does not stop the navigation.</summary>
        private static async Task RunInitialize(IMvxViewModel viewModel)
        {
            try
            {
                await viewModel.Initialize();
            }
            catch (Exception e)
            {
                Console.Error.WriteLine($"MvvmCross: {viewModel.GetType().Name}.Initialize failed: {e}");
            }
        }
    }
}
