// Test stand-in: the Forms platform services the pages need outside a device (no UI thread, no
// drawing), and the container with the services the pages' own code resolves.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Services;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Core.Services.Ads;
using MidaDex.Mobile.Core.Services.Device;
using MvvmCross;
using MvvmCross.IoC;
using MvvmCross.Plugin.Messenger;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace MidaDex.Mobile.Tests.Forms
{
    /// <summary>
    /// Sets up Xamarin.Forms and the MvvmCross container once per process for tests that build
    /// converters and pages without a device, and collects the binding warnings Forms logs.
    /// </summary>
    internal static class FormsTestSupport
    {
        private static readonly object _SyncRoot = new object();
        /// <summary>
        /// Guarded by _SyncRoot because xUnit can run test classes in parallel, and two of them
        /// call Initialize.
        /// </summary>
        private static bool _Initialized;

        /// <summary>
        /// Binding failures Forms reported since the last <see cref="TakeBindingFailures"/>.
        /// </summary>
        private static readonly List<string> _BindingFailures = new List<string>();

        public static void Initialize()
        {
            lock (_SyncRoot)
            {
                // Checked inside the lock, so a second caller waits for the first set-up to finish
                // and then returns.
                if (_Initialized)
                    return;

                // Forms needs platform services and device info before any element is made; these
                // run everything inline on the calling thread.
                Device.PlatformServices = new TestPlatformServices();
                Device.Info = new TestDeviceInfo();
                DependencyService.Register<ISystemResourcesProvider, TestSystemResources>();
                // Only warnings in the Binding category are kept. The list has its own lock
                // because warnings can arrive from any thread.
                Log.Listeners.Add(new DelegateLogListener((category, message) =>
                {
                    if (category == "Binding")
                        lock (_BindingFailures) _BindingFailures.Add(message);
                }));

                var ioc = MvxIoCProvider.Initialize();
                ioc.RegisterSingleton<ISprayStatusHelperService>(new SprayStatusHelperService());
                ioc.RegisterSingleton<IUnitsFormatService>(new UnitFormatService());
                ioc.RegisterSingleton<IMvxMessenger>(new MvxMessengerHub());
                ioc.RegisterSingleton<IDeviceInfoService>(new TestDeviceInfoService());
                ioc.RegisterSingleton<IAdPlaceholderConfig>(new AdPlaceholderConfig(null, null, new TestDeviceInfoService()));
                // Registered as a type, so each resolve gets a new timer; the services above are
                // singletons shared by every resolve.
                ioc.RegisterType<ITimerService, TestTimerService>();

                // App is created last, once the platform services and container are already set.
                Application.Current = new App();
                // Set only after every step; if one throws, the next call starts the set-up again.
                _Initialized = true;
            }
        }

        /// <summary>
        /// Returns a copy and clears the list, so each call sees only failures logged since the
        /// previous call; the page test calls it before and after building each page.
        /// </summary>
        public static IList<string> TakeBindingFailures()
        {
            lock (_BindingFailures)
            {
                var failures = new List<string>(_BindingFailures);
                _BindingFailures.Clear();
                return failures;
            }
        }

        private class TestPlatformServices : IPlatformServices
        {
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            /// <summary>
            /// Reports Android, so platform-dependent values take their Android form.
            /// </summary>
            public string RuntimePlatform => Device.Android;
            public void BeginInvokeOnMainThread(Action action) => action();
            public Ticker CreateTicker() => new TestTicker();
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// The string's hash code as eight hex digits; GetMD5Hash returns the same value and
            /// computes no MD5.
            /// </summary>
            public string GetHash(string input) => input.GetHashCode().ToString("x8");
            public string GetMD5Hash(string input) => GetHash(input);
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => Task.FromResult<Stream>(new MemoryStream());
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
            public void OpenUriAction(Uri uri) { }
            /// <summary>
            /// Does nothing, so timer callbacks never run.
            /// </summary>
            public void StartTimer(TimeSpan interval, Func<bool> callback) { }
            public void QuitApplication() { }
            /// <summary>
            /// Every native view measures 100 by 20.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest(new Size(100, 20));
        }

        /// <summary>
        /// The timer is never started, so animations never advance.
        /// </summary>
        private class TestTicker : Ticker
        {
            protected override void EnableTimer() { }
            protected override void DisableTimer() { }
        }

        private class TestDeviceInfo : Xamarin.Forms.Internals.DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            /// <summary>
            /// 1080 by 1920 pixels at a factor of 2.625 gives about 411 by 731, the same size the
            /// device info service reports.
            /// </summary>
            public override Size ScaledScreenSize => new Size(411, 731);
            public override double ScalingFactor => 2.625;
        }

        private class TestSystemResources : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        private class DelegateLogListener : LogListener
        {
            private readonly Action<string, string> _Warning;
            public DelegateLogListener(Action<string, string> warning) => _Warning = warning;
            public override void Warning(string category, string message) => _Warning(category, message);
        }

        private class TestDeviceInfoService : IDeviceInfoService
        {
            public MidaDex.Mobile.Core.Services.Device.DeviceInfo GetDeviceInfo() =>
                new MidaDex.Mobile.Core.Services.Device.DeviceInfo { DeviceWidth = 411, DeviceHeight = 731 };

            public string GetInstallationId() => "test";
        }

        /// <summary>
        /// Only records whether a timer was started or stopped; the callback is never called.
        /// </summary>
        private class TestTimerService : ITimerService
        {
            public bool IsRunning { get; private set; }
            public void StartTimer(Action callback, TimeSpan timeInterval) => IsRunning = true;
            public void StopTimer() => IsRunning = false;
        }
    }
}
