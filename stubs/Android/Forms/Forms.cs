// Plain stand-in of Xamarin.Forms' Android platform start-up: Forms.Init sets Device.PlatformServices (the UI
// thread is the device's loop), the device info, the system resources and the renderer/effect registrations;
// Forms alerts and action sheets become device dialogs.
using System;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    /// <summary>Registers a renderer for a Forms element type (the head exports its renderers with it).</summary>
    [AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
    public sealed class ExportRendererAttribute : HandlerAttribute
    {
        public ExportRendererAttribute(Type handler, Type target) : base(handler, target)
        {
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    public static class Forms
    {
        public static bool IsInitialized { get; private set; }

        public static Context Context { get; private set; }

        public static void Init(Context activity, Bundle bundle)
        {
            Context = activity;
            if (IsInitialized)
                return;
            Device.PlatformServices = new DevicePlatformServices();
            Device.Info = new DeviceScreenInfo();
            // Always phone in this stub; Xamarin.Forms picks tablet on large screens.
            Device.SetIdiom(TargetIdiom.Phone);
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
            Registrar.RegisterAll(new[] { typeof(ExportRendererAttribute) });
            MessagingCenter.Subscribe<Page, AlertArguments>(typeof(Forms), Page.AlertSignalName, (page, args) => ShowAlert(args));
            MessagingCenter.Subscribe<Page, ActionSheetArguments>(typeof(Forms), Page.ActionSheetSignalName, (page, args) => ShowActionSheet(args));
            DeviceHost.Idle += Platform.Update;
            IsInitialized = true;
        }

        static void ShowAlert(AlertArguments args)
        {
            var dialog = new DeviceDialog { Title = args.Title, Message = args.Message };
            if (args.Cancel != null)
                dialog.Buttons.Add(new System.Collections.Generic.KeyValuePair<string, Action>(args.Cancel, () => { DeviceHost.CloseDialog(dialog); args.SetResult(false); }));
            if (args.Accept != null)
                dialog.Buttons.Add(new System.Collections.Generic.KeyValuePair<string, Action>(args.Accept, () => { DeviceHost.CloseDialog(dialog); args.SetResult(true); }));
            dialog.OnCancel = () => args.SetResult(false);
            DeviceHost.ShowDialog(dialog);
        }

        static void ShowActionSheet(ActionSheetArguments args)
        {
            var dialog = new DeviceDialog { Title = args.Title };
            foreach (var button in new[] { args.Destruction }.Concat(args.Buttons ?? Enumerable.Empty<string>()).Concat(new[] { args.Cancel }).Where(b => b != null))
                dialog.Buttons.Add(new System.Collections.Generic.KeyValuePair<string, Action>(button, () => { DeviceHost.CloseDialog(dialog); args.SetResult(button); }));
            dialog.OnCancel = () => args.SetResult(args.Cancel);
            DeviceHost.ShowDialog(dialog);
        }

        sealed class SystemResourcesProvider : ISystemResourcesProvider
        {
            /// <summary>
            /// An empty dictionary in this stub; Xamarin.Forms fills it with the device's styles.
            /// </summary>
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        /// <summary>The device's screen for Forms: 1080 x 1920 px, density 2.625, portrait.</summary>
        sealed class DeviceScreenInfo : DeviceInfo
        {
            public override Size PixelScreenSize => new Size(1080, 1920);
            public override Size ScaledScreenSize => new Size(1080 / 2.625, 1920 / 2.625);
            public override double ScalingFactor => 2.625;
        }

        sealed class DevicePlatformServices : IPlatformServices
        {
            static readonly HttpClient _Http = new HttpClient();

            public bool IsInvokeRequired => !DeviceHost.IsMainThread;

            /// <summary>
            /// Always Light in this stub; Xamarin.Forms reads the system's night mode.
            /// </summary>
            public OSAppTheme RequestedTheme => OSAppTheme.Light;

            public string RuntimePlatform => Device.Android;

            public void BeginInvokeOnMainThread(Action action) => DeviceHost.Post(action);

            public Ticker CreateTicker() => new DeviceTicker();

            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic).ToArray();

            public string GetHash(string input) => GetMD5Hash(input);

            public string GetMD5Hash(string input)
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(input)).Select(b => b.ToString("x2")));
            }

            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes)
            {
                switch (size)
                {
                    case NamedSize.Micro: return 10;
                    case NamedSize.Small: return 14;
                    case NamedSize.Medium: return 17;
                    case NamedSize.Large: return 22;
                    case NamedSize.Body: return 16;
                    case NamedSize.Header: return 96;
                    case NamedSize.Title: return 24;
                    case NamedSize.Subtitle: return 16;
                    case NamedSize.Caption: return 12;
                    default: return 14;
                }
            }

            /// <summary>
            /// Every name gives Color.Default in this stub, unlike Xamarin.Forms, which looks the
            /// name up among Android's colours.
            /// </summary>
            public Color GetNamedColor(string name) => Color.Default;

            public async Task<Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken)
            {
                var response = await _Http.GetAsync(uri, cancellationToken).ConfigureAwait(false);
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsStreamAsync().ConfigureAwait(false);
            }

            public IIsolatedStorageFile GetUserStoreForApplication() => new DeviceStorage();

            public void OpenUriAction(Uri uri) => DeviceHost.StartIntent(new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri.ToString())), null, -1);

            public void StartTimer(TimeSpan interval, Func<bool> callback)
            {
                Timer timer = null;
                timer = new Timer(_ => DeviceHost.Post(() =>
                {
                    if (!callback())
                        timer.Dispose();
                    else
                        timer.Change(interval, Timeout.InfiniteTimeSpan);
                }), null, interval, Timeout.InfiniteTimeSpan);
            }

            public void QuitApplication()
            {
                foreach (var activity in DeviceHost.Activities.ToList())
                    activity.Finish();
            }

            /// <summary>
            /// A fixed size of at most 100 x 20 in this stub; Xamarin.Forms measures the native
            /// view.
            /// </summary>
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) =>
                new SizeRequest(new Size(Math.Min(widthConstraint, 100), Math.Min(heightConstraint, 20)));
        }

        /// <summary>Animation ticks on the UI thread every 16 ms while animations run.</summary>
        sealed class DeviceTicker : Ticker
        {
            Timer _Timer;

            protected override void EnableTimer() =>
                _Timer = new Timer(_ => DeviceHost.Post(() => SendSignals()), null, 16, 16);

            protected override void DisableTimer()
            {
                _Timer?.Dispose();
                _Timer = null;
            }
        }

        /// <summary>Forms' application store: files under the app's private storage.</summary>
        sealed class DeviceStorage : IIsolatedStorageFile
        {
            static string Full(string path) => Path.Combine(DeviceHost.DataDirectory, path);

            public Task CreateDirectoryAsync(string path) { Directory.CreateDirectory(Full(path)); return Task.CompletedTask; }
            public Task<bool> GetDirectoryExistsAsync(string path) => Task.FromResult(Directory.Exists(Full(path)));
            public Task<bool> GetFileExistsAsync(string path) => Task.FromResult(File.Exists(Full(path)));
            public Task<DateTimeOffset> GetLastWriteTimeAsync(string path) => Task.FromResult(new DateTimeOffset(File.GetLastWriteTimeUtc(Full(path))));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access) => Task.FromResult<Stream>(File.Open(Full(path), mode, access));
            public Task<Stream> OpenFileAsync(string path, FileMode mode, FileAccess access, FileShare share) => Task.FromResult<Stream>(File.Open(Full(path), mode, access, share));
        }
    }
}
