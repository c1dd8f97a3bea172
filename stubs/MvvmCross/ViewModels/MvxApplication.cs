// Stand-in of MvvmCross's application and app start (called members only), written from the callers.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.IoC;
using MvvmCross.Navigation;

namespace MvvmCross.ViewModels
{
    public interface IMvxApplication
    {
        void Initialize();
    }

    public class MvxApplication : IMvxApplication
    {
        public virtual void Initialize()
        {
        }

        /// <summary>The creatable types of the assembly of the running application class.</summary>
        protected IEnumerable<Type> CreatableTypes()
        {
            return CreatableTypes(GetType().GetTypeInfo().Assembly);
        }

        protected IEnumerable<Type> CreatableTypes(Assembly assembly)
        {
            return assembly.CreatableTypes();
        }

        /// <summary>Registers <see cref="IMvxAppStart"/> to navigate to <typeparamref name="TViewModel"/>.</summary>
        protected void RegisterAppStart<TViewModel>() where TViewModel : IMvxViewModel
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxAppStart>(
                () => new MvxAppStart<TViewModel>(this, Mvx.IoCProvider.Resolve<IMvxNavigationService>()));
        }
    }

    public interface IMvxAppStart
    {
        bool IsStarted { get; }

        void Start(object hint = null);

        Task StartAsync(object hint = null);
    }

    public abstract class MvxAppStart : IMvxAppStart
    {
        private int _Started;

        protected MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
        {
            Application = application;
            NavigationService = navigationService;
        }

        protected IMvxApplication Application { get; }

        protected IMvxNavigationService NavigationService { get; }

        public bool IsStarted => _Started != 0;

        public void Start(object hint = null)
        {
            StartAsync(hint).ContinueWith(
                t => Console.Error.WriteLine("MvvmCross: app start failed: " + t.Exception),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>Navigates to the first view model once; later calls do nothing.</summary>
        public async Task StartAsync(object hint = null)
        {
            // Application is stored but never called: this stub goes from the first call straight
            // to navigation, whereas the MvvmCross app start first runs the application's startup
            // step with the hint and passes its result on.
            if (Interlocked.Exchange(ref _Started, 1) != 0)
                return;

            await NavigateToFirstViewModel(hint);
        }

        protected abstract Task NavigateToFirstViewModel(object hint = null);
    }

    public class MvxAppStart<TViewModel> : MvxAppStart where TViewModel : IMvxViewModel
    {
        public MvxAppStart(IMvxApplication application, IMvxNavigationService navigationService)
            : base(application, navigationService)
        {
        }

        protected override Task NavigateToFirstViewModel(object hint = null)
        {
            return NavigationService.Navigate<TViewModel>();
        }
    }
}
