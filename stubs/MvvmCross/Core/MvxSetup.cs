// Stand-in of MvvmCross's platform-neutral setup (called members only), written from the callers: the
// start-up order a platform setup (e.g. the Android Forms setup stand-in) derives from.
using System;
using MvvmCross.Base;
using MvvmCross.IoC;
using MvvmCross.Navigation;
using MvvmCross.Plugin.File;
using MvvmCross.Plugin.Messenger;
using MvvmCross.ViewModels;

namespace MvvmCross.Core
{
    /// <summary>
    /// <see cref="Initialize"/> runs, once: the IoC container (options from <see cref="CreateIocOptions"/>)
    /// becomes Mvx.IoCProvider; the main-thread dispatcher, the Messenger and the File store are
    /// registered; <see cref="InitializeFirstChance"/>; the view-model locator collection,
    /// <see cref="InitializeNavigationService"/>; the application from <see cref="CreateApp"/> is
    /// registered as IMvxApplication and initialized; <see cref="InitializeViewPresenter"/>;
    /// <see cref="InitializeLastChance"/>. The app start is then
    /// <c>Mvx.IoCProvider.Resolve&lt;IMvxAppStart&gt;().StartAsync()</c>, once the presenter can show pages.
    /// </summary>
    public abstract class MvxSetup
    {
        private readonly object _SyncRoot = new object();

        public bool IsInitialized { get; private set; }

        public IMvxApplication Application { get; private set; }

        public virtual void Initialize()
        {
            lock (_SyncRoot)
            {
                if (IsInitialized)
                    return;

                var provider = MvxIoCProvider.Initialize(CreateIocOptions());
                provider.RegisterSingleton(CreateMainThreadDispatcher());
                InitializePlugins();

                InitializeFirstChance();

                var collection = CreateViewModelLocatorCollection();
                provider.RegisterSingleton(collection);
                InitializeNavigationService(collection);

                Application = CreateApp();
                provider.RegisterSingleton(Application);
                Application.Initialize();

                InitializeViewPresenter();
                InitializeLastChance();
                IsInitialized = true;
            }
        }

        protected virtual IMvxIocOptions CreateIocOptions()
        {
            return new MvxIocOptions();
        }

        /// <summary>The host's UI-thread runner, e.g. a <see cref="MvxMainThreadAsyncDispatcher"/>.</summary>
        protected abstract IMvxMainThreadAsyncDispatcher CreateMainThreadDispatcher();

        protected virtual void InitializePlugins()
        {
            Mvx.IoCProvider.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
            Mvx.IoCProvider.RegisterSingleton<IMvxFileStore>(new MvxIoFileStore());
        }

        protected virtual void InitializeFirstChance()
        {
        }

        protected virtual IMvxViewModelLocatorCollection CreateViewModelLocatorCollection()
        {
            return new MvxDefaultViewModelLocatorCollection();
        }

        protected virtual IMvxViewModelLoader CreateViewModelLoader(IMvxViewModelLocatorCollection collection)
        {
            return new MvxDefaultViewModelLoader(collection);
        }

        /// <summary>Registers the loader and the navigation service, and returns the latter.</summary>
        protected virtual IMvxNavigationService InitializeNavigationService(IMvxViewModelLocatorCollection collection)
        {
            var loader = CreateViewModelLoader(collection);
            Mvx.IoCProvider.RegisterSingleton(loader);
            var navigationService = new MvxNavigationService(null, loader);
            Mvx.IoCProvider.RegisterSingleton<IMvxNavigationService>(navigationService);
            return navigationService;
        }

        protected abstract IMvxApplication CreateApp();

        /// <summary>Registers the IMvxViewPresenter the navigation service shows pages through.</summary>
        protected virtual void InitializeViewPresenter()
        {
        }

        protected virtual void InitializeLastChance()
        {
        }
    }
}
