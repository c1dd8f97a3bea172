/*
 * Configures MvvmCross startup for the Android app by filling the IoC container with platform
 * services. InitializeFirstChance registers most services, largely as lazy singletons built on
 * first resolve, and then the platform localization service. InitializeLastChance then initializes
 * the HTTP gateway from services resolved out of the container and registers it. Navigation is
 * replaced with a page-tracking service built around the ITrackerService registered in the
 * first-chance step.
 */
using MidaDex.Mobile.Core.Services.Ads;
using MidaDex.Mobile.Core.Services.Localization;
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Droid.NotificationServices;
using MidaDex.Mobile.Droid.Services;
using MidaDex.Mobile.Droid.Localization;
using MvvmCross.Forms.Platforms.Android.Core;
using MvvmCross.IoC;
using System.Collections.Generic;
using MidaDex.Mobile.Core.Services.Abstractions;
using MvvmCross;
using SydeLio;
using SydeLio.Gateway;
using SydeLio.Creational;
using Xamarin.Forms;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;
using Plugin.PushNotification;
using Plugin.PushNotification.Abstractions;
using MvvmCross.Binding.Bindings.SourceSteps;
using Plugin.CurrentActivity;
using MidaDex.Mobile.Core.Services.Device;
using MidaDex.Mobile.Notifications;
using MidaDex.Mobile.Core.Services;
using Plugin.Messaging;
using Plugin.Connectivity.Abstractions;
using Plugin.Connectivity;
using MvvmCross.Logging;
using Plugin.DeviceInfo;

namespace MidaDex.Mobile.Droid
{
    public class Setup : MvxFormsAndroidSetup<CoreApp, App>
    {
        protected override void InitializeFirstChance()
        {
            base.InitializeFirstChance();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IInterstitialAdMobService, InterstitialAdMobService>();
            // Runs before the registrations below that read configuration. The tracker factory
            // resolves IConfigService, and the device info service is handed
            // XmlConfigService.Instance eagerly.
            CoreApp.InitializeConfigService();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IApplicationVersionProvider, AndroidApplicationVersionProvider>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<GoogleSignInService, GoogleSignInService>();
            // The factory resolves the concrete singleton, so GoogleSignInService and
            // IAuthorizationEmailProvider hand out one shared instance.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAuthorizationEmailProvider>(() => Mvx.IoCProvider.Resolve<GoogleSignInService>());
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAdMobDataProviderService, AdMobDataProviderService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IDeviceService, AndroidDeviceService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IProVersionHelperService, ProVersionHelperService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPhoneCallerService, AndroidPhoneCallerService>();
            // These plugin registrations wrap each plugin's static Current, so resolving through
            // the container yields the same object as direct plugin access.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IMessaging>(() => CrossMessaging.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPushNotification>(() => CrossPushNotification.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPermissions>(() => CrossPermissions.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<Plugin.Geolocator.Abstractions.IGeolocator>(() => Plugin.Geolocator.CrossGeolocator.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ICurrentActivity>(() => CrossCurrentActivity.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IConnectivity>(() => CrossConnectivity.Current);
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<INotesGeneralNotificationService, NotesGeneralNotificationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPremiumCodeNotificationService, PremiumCodeNotificationService>();
           
            // RegisterType, unlike the singletons around it, yields a new
            // PlatformNotificationsExtension on every resolve.
            Mvx.IoCProvider.RegisterType<IPlatformNotificationsExtension, PlatformNotificationsExtension>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAssetsLocalizationService, AssetsLocalizationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPathsProviderService, AndroidPathsProviderService>();
            // IoCConstruct builds this service immediately, so its constructor dependencies must
            // already be resolvable at this point, unlike the lazy registrations.
            Mvx.IoCProvider.RegisterSingleton<ISQLiteConnectionService>(Mvx.IoCProvider.IoCConstruct<AndroidSQLiteConnectionService>());
            // The generic type is inferred from the static type of CrossDeviceInfo.Current, and
            // that is the type consumers must resolve.
            Mvx.IoCProvider.RegisterSingleton(CrossDeviceInfo.Current);

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAddFieldTipNotificationService, AddFieldTipNotificationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISearchAddressNotificationService, SearchAddressNotificationService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IEditFieldNotificationService, EditFieldNotificationService>();

            // The factory defers construction to the first resolve, which is when IConfigService
            // and ApplicationContext are read.
            Mvx.IoCProvider.RegisterSingleton<ITrackerService>(() => new AndroidGoogleAnalyticsTrackerService(ApplicationContext, Mvx.IoCProvider.Resolve<IConfigService>()));
 
            //Зарегистрировать службу устройств
            Mvx.IoCProvider.RegisterSingleton((IPlatformDeviceInfoService) new AndroidDeviceInfoService
                (ApplicationContext, MidaDex.Mobile.Core.Utils.ConfigurationService.Xml.XmlConfigService.Instance));
            
            // Each resolve of ITimerService receives its own TimerService.
            Mvx.IoCProvider.RegisterType<ITimerService, TimerService>();

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ILocationService, LocationService>();

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<INotificationsService, NotificationsService>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IPushSettingsNotificationService, PushSettingsNotificationService>();

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IVerificationPinProvider, VerificationPinProvider>();

            RegisterPlatformLocalizationService();
        }

        protected override void InitializeLastChance()
        {
            base.InitializeLastChance();
            // RegisterGateway resolves ILogWriter and IServiceLocator from the container, so both
            // must be registered by the time this runs.
            RegisterGateway();            
        }

        void RegisterGateway()
        {
            var config = new SydeLio.CrossGateway.ConfigurationBuilder()
                .UseCustomLogWriter(Mvx.IoCProvider.Resolve<ILogWriter>())
                .Build();

            // Initializes the gateway with the container's service locator and with a
            // configuration that routes logging through the resolved log writer.
            CrossGateway.Initialize(Mvx.IoCProvider.Resolve<IServiceLocator>(), config);

            // Registered lazily, so IGateway returns whatever CrossGateway.CurrentHttpGateway
            // holds at first resolve, after Initialize above has run.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IGateway>(() => CrossGateway.CurrentHttpGateway);
        }

        void RegisterPlatformLocalizationService()
        {
            // Maps locale keys in underscore form to culture names; for example, pt_BR becomes
            // pt-BR and zh_HANT becomes zh-Hant. Languages not listed have no entry here.
            var cultureToLanguageMap = new Dictionary<string, string>
            {
                {"en", "en" },
                {"pl", "pl-PL"},
                {"ru", "ru"},
                {"pt_BR", "pt-BR"},
                {"de", "de-DE"},
                {"es", "es-ES"}, 
                {"fr", "fr-FR"}, 
                {"hi", "hi-IN"},
                {"it", "it-IT"}, 
                {"ja", "ja-JP"}, 
                {"uk", "uk-UA"}, 
                {"zh_HANT", "zh-Hant"}
            };

            var localizationService = new AndroidLocalizationService(cultureToLanguageMap);

            // Registered as an already built instance, so it exists from this point on rather than
            // on first resolve.
            Mvx.IoCProvider.RegisterSingleton<IPlatformLocalizationService>(localizationService);
        }

        protected override IMvxIocOptions CreateIocOptions()
        {
            // property injector options are specified
            return new MvxIocOptions
            {
                PropertyInjectorOptions = MvxPropertyInjectorOptions.MvxInject
            };
        }

        protected override MvvmCross.Navigation.IMvxNavigationService InitializeNavigationService(MvvmCross.ViewModels.IMvxViewModelLocatorCollection collection)
        {
            var loader = CreateViewModelLoader(collection);
            // The loader is registered before the navigation service is created, so resolving
            // IMvxViewModelLoader and navigating share the same loader.
            Mvx.IoCProvider.RegisterSingleton<MvvmCross.ViewModels.IMvxViewModelLoader>(loader);
            // Navigation reports page changes to the ITrackerService registered in
            // InitializeFirstChance; the first constructor argument is passed as null.
            var navigationService = new Core.NavigationServiceWithPageTracking(null, loader, Mvx.IoCProvider.Resolve<ITrackerService>());
            Mvx.IoCProvider.RegisterSingleton<MvvmCross.Navigation.IMvxNavigationService>(navigationService);
            return navigationService;
        }
    }
}
