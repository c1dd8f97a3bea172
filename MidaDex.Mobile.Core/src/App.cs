/*
 * Sets up the core application: Initialize fills the MvvmCross IoC container, configures
 * AutoMapper, prepares the database and then registers the start view model. Classes found by
 * scanning assemblies are registered by name suffix as lazy singletons behind their interfaces.
 * Classes that implement an excluded interface are left out of the scan. Some of those, along with
 * classes whose names match no suffix, get explicit registrations instead. The order inside
 * Initialize matters, because SetupDatabase resolves IRepository from the container and so must
 * run after InitDiContainer.
 */
using System.Linq;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.MapperProfiles;
using MidaDex.Mobile.Core.Network.Serialization;
using MidaDex.Mobile.Core.Network.Utils;
using MidaDex.Mobile.Core.Services;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Ads;
using MidaDex.Mobile.Core.Services.FieldRecords;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MidaDex.Mobile.Core.Services.Login;
using MidaDex.Mobile.Core.Services.Repository;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.ViewModels;
using MidaDex.Mobile.Core.Extensions;
using AutoMapper;
using SydeLio.Creational;
using SydeLio.Utils;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.ViewModels;
using ISerializer = SydeLio.Utils.ISerializer;
using IFileLogWriter = CrossFileLogWriter.IFileLogWriter;
using ILogWriter = MidaDex.Mobile.Core.Utils.ILogWriter;

namespace MidaDex.Mobile.Core
{
    public class App : MvxApplication
    {
        private System.Collections.Generic.IEnumerable<System.Type> GetTypesFromCoreAssembly()
        {
            // CreatableTypes lists the concrete classes of the assembly that holds MainViewModel,
            // which is the core assembly.
            var creatableTypes = CreatableTypes(typeof(MainViewModel).Assembly);

            // A type is dropped if any excluded interface is assignable from it, meaning it
            // implements or is one of them, so the suffix scan never registers it.
            return creatableTypes.Where(type => !ExcludedTypes.Any(i => i.IsAssignableFrom(type)));
        }

        static System.Collections.Generic.IEnumerable<System.Type> ExcludedTypes { get; } = new System.Collections.Generic.List<System.Type>
        {
            typeof(IConfigService),
            typeof(ILogWriter),
            typeof(ISQLiteConnectionService),
            typeof(IProVersionHelperService),

            typeof(ILoginDependentService),
        };

        public override void Initialize()
        {
            InitDiContainer();

            InitMapper();

            SetupDatabase();

            RegisterAppStart<MainViewModel>();
        }

        void InitDiContainer()
        {
            // CreatableTypes() with no argument scans the assembly of the App's runtime type, so a
            // subclass living in another assembly adds its own types to the same scan.
            var allTypes = GetTypesFromCoreAssembly().Concat(CreatableTypes());

            // Only classes whose names end in one of these suffixes are registered. AsInterfaces
            // maps each one under the interfaces it implements, and RegisterAsLazySingleton
            // creates a single shared instance on first resolve rather than at startup.
            allTypes
                .Where(x =>
                    x.Name.EndsWith("Service") ||
                    x.Name.EndsWith("Request") ||
                    x.Name.EndsWith("Response") ||
                    x.Name.EndsWith("Repository") ||
                    x.Name.EndsWith("Manager") ||
                    x.Name.EndsWith("Provider") ||
                    x.Name.EndsWith("Cache"))
                .AsInterfaces()
                .RegisterAsLazySingleton();

            // Both log writer interfaces are kept out of the scan and registered here through
            // factories.
            ConfigureLogWriters();

            // ReloginHelper must be registered by hand because every ILoginDependentService type
            // is excluded from the scan.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ILoginDependentService, ReloginHelper>();

            // A new raw response per request: many requests share this type, and a shared one would
            // carry one call's status and error into the next.
            Mvx.IoCProvider.RegisterType<SydeLio.Gateway.IRawResponse, SydeLio.Gateway.RawHttpResponse>();
            
            // None of these implementation names ends in a scanned suffix, so without these lines
            // their interfaces would not resolve.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<INetworkResponseErrorNotificationHelper, NetworkResponseErrorNotificationHelper>();

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IServiceLocator, ServiceLocator>();
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISerializer, JsonSerializer>();
            
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IAdPlaceholderConfig, AdPlaceholderConfig>();

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ISettingsLoader, SettingsLoader>();
            
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IFieldRecordProviderFactory, FieldRecordProviderFactory>();
            
        }

        [System.Diagnostics.CodeAnalysis.SuppressMessage(
            "Microsoft.Design",
            "CA1062:Validate arguments of public methods",
            MessageId = "0",
            Justification = "Initialize is called of Xamarin.Forms application.")]
        static void InitMapper()
        {
            Mapper.Initialize(x =>
            {
                x.AddProfile<CropProtectionRecordProfile>();
                x.AddProfile<FieldRecordsProfile>();
                x.AddProfile<FieldRecordsSummaryProfile>();
                x.AddProfile<PartnerProfile>();
                x.AddProfile<PushNotificationsSettingsProfile>();
            });

            // The static mapper instance is also put in the container, so classes can receive the
            // mapper by constructor injection.
            Mvx.IoCProvider.RegisterSingleton(Mapper.Instance);
        }
        
        private static void ConfigureLogWriters()
        {
            // The file log writer is built on first resolve. At that point IConfigService must be
            // resolvable for the key, and the static Initialize has to run before
            // CurrentFileLogWriter is read.
            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<IFileLogWriter>(() =>
            {
                var configService = Mvx.IoCProvider.Resolve<IConfigService>();
                var cryptoKey = configService.GetValue(ConfigConsts.LogsPublicCryptoKey);
                var fileStore = Mvx.IoCProvider.Resolve<MvvmCross.Plugin.File.IMvxFileStore>();
                Plugin.CrossFileLogWriter.CrossFileLogWriter.Initialize(cryptoKey, fileStore, "AppLogs.log");
                return Plugin.CrossFileLogWriter.CrossFileLogWriter.CurrentFileLogWriter;
            });

            Mvx.IoCProvider.LazyConstructAndRegisterSingleton<ILogWriter>(() =>
            {
                var manager = new SimpleLogManager();

                IFileLogWriter fileLogWriter = Mvx.IoCProvider.Resolve<IFileLogWriter>();
                // The file writer is added switched off, so messages reach only DefaultLogWriter
                // until something sets IsEnabled on this shared instance back to true.
                fileLogWriter.IsEnabled = false;
                manager.LogWriters.Add(fileLogWriter);
                manager.LogWriters.Add(new DefaultLogWriter());

                return manager;
            });
        }


        private static void SetupDatabase()
        {
            // Because this runs inside Initialize, resolving IRepository here builds it and its
            // dependencies right away instead of lazily.
            IRepository repository = Mvx.IoCProvider.Resolve<IRepository>();
            repository.InitializeDatabase();
        }
    }
}
