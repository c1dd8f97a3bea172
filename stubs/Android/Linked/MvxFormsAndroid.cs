// Plain stand-in of MvvmCross's Android Forms setup and activities: the setup runs MvvmCross's start-up order
// (IoC, dispatcher and plug-ins, InitializeFirstChance, navigation, the app's Initialize, presenter,
// InitializeLastChance) with the Android application context; the splash activity runs it and starts the app,
// the Forms activity loads the Forms application.
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using MvvmCross.Forms.Core;
using MvvmCross.ViewModels;
using Xamarin.Forms.Platform.Android;

namespace MvvmCross.Forms.Platforms.Android.Core
{
    public abstract class MvxFormsAndroidSetup : MvxFormsSetup
    {
        /// <summary>The setup that ran (one per process, as MvvmCross's setup singleton).</summary>
        public static MvxFormsAndroidSetup Instance { get; private set; }

        public Context ApplicationContext { get; private set; }

        public override void Initialize()
        {
            Instance = this;
            ApplicationContext = global::Android.App.Application.Context;
            if (!Xamarin.Forms.Platform.Android.Forms.IsInitialized)
                Xamarin.Forms.Platform.Android.Forms.Init(ApplicationContext, null);
            base.Initialize();
        }
    }

    public class MvxFormsAndroidSetup<TApplication, TFormsApplication> : MvxFormsAndroidSetup
        where TApplication : class, IMvxApplication
        where TFormsApplication : Xamarin.Forms.Application, new()
    {
        protected override IMvxApplication CreateApp() => Mvx.IoCProvider.IoCConstruct<TApplication>();

        protected override Xamarin.Forms.Application CreateFormsApplication() => new TFormsApplication();
    }
}

namespace MvvmCross.Forms.Platforms.Android.Views
{
    using MvvmCross.Forms.Platforms.Android.Core;

    /// <summary>The launcher activity: shows its layout, runs the setup, then runs the app start.</summary>
    public abstract class MvxFormsSplashScreenAppCompatActivity<TMvxAndroidSetup, TApplication, TFormsApplication> : global::Android.Support.V7.App.AppCompatActivity
        where TMvxAndroidSetup : MvxFormsAndroidSetup<TApplication, TFormsApplication>, new()
        where TApplication : class, IMvxApplication
        where TFormsApplication : Xamarin.Forms.Application, new()
    {
        readonly int _ResourceId;

        protected MvxFormsSplashScreenAppCompatActivity(int resourceId = 0)
        {
            _ResourceId = resourceId;
        }

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            if (_ResourceId != 0)
                SetContentView(_ResourceId);
            Xamarin.Forms.Platform.Android.Forms.Init(this, bundle);
            var setup = MvxFormsAndroidSetup.Instance ?? new TMvxAndroidSetup();
            setup.Initialize();
            var formsApplication = setup.FormsApplication;
            DeviceHost.Post(async () => await RunAppStartAsync(bundle));
        }

        protected virtual async Task RunAppStartAsync(Bundle bundle)
        {
            IMvxAppStart startup;
            if (Mvx.IoCProvider.TryResolve(out startup) && !startup.IsStarted)
                await startup.StartAsync(GetAppStartHint(bundle));
        }

        protected virtual object GetAppStartHint(object hint = null) => hint;
    }

    /// <summary>The activity that holds the Forms application (started by the app after the splash).</summary>
    public class MvxFormsAppCompatActivity : FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);
            var setup = MvxFormsAndroidSetup.Instance;
            if (setup == null)
                return;
            IMvxAppStart startup;
            if (Mvx.IoCProvider.TryResolve(out startup) && !startup.IsStarted)
                startup.Start();
            LoadApplication(setup.FormsApplication);
        }
    }
}
