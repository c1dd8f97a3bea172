// The device (a plain stand-in of an Android phone): it sets up the app's context and the plug-ins' answers,
// starts the head's launcher activity, runs the UI thread, and after each command waits until the screen is still
// and prints it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Runtime;

namespace AndroidDevice
{
    public sealed class Phone : IDisposable
    {
        readonly DeviceOptions _Options;
        readonly CancellationTokenSource _Stop = new CancellationTokenSource();
        readonly Screen _Screen = new Screen();
        readonly List<string> _Errors = new List<string>();
        /// <summary>
        /// An app counts as not responding here only after the UI thread leaves a call unanswered
        /// for 60 seconds, and the user just sees a message. On Android, an input event left
        /// unhandled for about 5 seconds gives a not-responding dialog that offers to wait or close
        /// the app.
        /// </summary>
        static readonly TimeSpan NotResponding = TimeSpan.FromSeconds(60);
        Thread _UiThread;

        public Phone(DeviceOptions options)
        {
            _Options = options;
        }

        /// <summary>Whether the app has closed (its last activity finished).</summary>
        public bool Closed { get; private set; }

        /// <summary>Errors the app raised on the UI thread, since the last screen.</summary>
        public IReadOnlyList<string> Errors { get { lock (_Errors) return _Errors.ToList(); } }

        /// <summary>Sets up the device, starts the app's launcher activity and returns the first screen.</summary>
        public string Start()
        {
            Directory.CreateDirectory(_Options.DataDirectory);
            var cache = Path.Combine(_Options.DataDirectory, "cache");
            Directory.CreateDirectory(cache);

            DeviceHost.Language = _Options.Language;
            DeviceHost.Account = _Options.Account;
            DeviceHost.NotificationsEnabled = _Options.Notifications;
            DeviceHost.DataDirectory = _Options.DataDirectory;
            DeviceHost.AppDirectory = AppDomain.CurrentDomain.BaseDirectory;
            if (_Options.Latitude.HasValue && _Options.Longitude.HasValue)
                DeviceHost.Location = Tuple.Create(_Options.Latitude.Value, _Options.Longitude.Value);
            Application.Context = new Application { ExternalCacheDir = new Java.IO.File(cache) };
            SetCulture(_Options.Language);
            SetUpPlugins();

            var head = Assembly.Load("MidaDex.Mobile.Droid");
            var launcher = head.GetTypes().FirstOrDefault(t => t.GetCustomAttribute<ActivityAttribute>()?.MainLauncher == true)
                           ?? throw new InvalidOperationException("The app has no launcher activity");
            DeviceHost.ResourceClass = head.GetTypes().FirstOrDefault(t => t.Name == "Resource" && t.GetNestedType("Layout") != null);
            DeviceHost.AppClosed += () => Closed = true;

            using (var started = new ManualResetEventSlim())
            {
                _UiThread = new Thread(() =>
                {
                    DeviceHost.BecomeMainThread();
                    started.Set();
                    DeviceHost.RunLoop(_Stop.Token, OnError);
                }) { IsBackground = true, Name = "UI thread" };
                _UiThread.Start();
                started.Wait();
            }

            DeviceHost.StartActivity(launcher);
            return WaitAndShow();
        }

        /// <summary>Runs one command line and returns what the device shows after it.</summary>
        public string Execute(string line)
        {
            line = line?.Trim();
            if (string.IsNullOrEmpty(line))
                return string.Empty;
            if (Closed)
                return "The app is closed.";
            string message = null;
            var answered = DeviceHost.TryInvoke(() =>
            {
                try
                {
                    message = Commands.Run(line, _Screen);
                }
                catch (CommandException e)
                {
                    message = e.Message;
                }
                catch (Exception e)
                {
                    OnError(e);
                }
            }, NotResponding);
            if (!answered)
                return "The app is not responding." + Environment.NewLine;
            var screen = WaitAndShow();
            return message == null ? screen : message + Environment.NewLine + screen;
        }

        /// <summary>Waits until nothing has happened on the device for the settle time, then prints the screen.</summary>
        string WaitAndShow()
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(_Options.MaxWaitMilliseconds);
            while (DateTime.UtcNow < deadline)
            {
                Thread.Sleep(50);
                if (DeviceHost.IsBusy || DeviceHost.HasPendingWork)
                    continue;
                if ((DateTime.UtcNow - DeviceHost.LastActivity).TotalMilliseconds >= _Options.SettleMilliseconds)
                    break;
            }
            string text = null;
            var answered = DeviceHost.TryInvoke(() =>
            {
                try
                {
                    Xamarin.Forms.Platform.Android.Platform.Update();
                }
                catch (Exception e)
                {
                    OnError(e);
                }
                try
                {
                    text = _Screen.Render();
                }
                catch (Exception e)
                {
                    text = "(the screen could not be read: " + e.Message + ")" + Environment.NewLine;
                    OnError(e);
                }
            }, NotResponding);
            if (!answered)
                return "The app is not responding." + Environment.NewLine;
            lock (_Errors)
            {
                if (_Errors.Count > 0)
                    text += string.Concat(_Errors.Distinct().Select(e => "error: " + e + Environment.NewLine));
                _Errors.Clear();
            }
            if (Closed)
                text += "The app closed." + Environment.NewLine;
            return text;
        }

        void OnError(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
                e = e.InnerException;
            lock (_Errors)
                _Errors.Add(e.GetType().Name + ": " + e.Message + (Environment.GetEnvironmentVariable("DEVICE_TRACE") == "1" ? Environment.NewLine + e.StackTrace : string.Empty));
        }

        /// <summary>The process's culture follows the device's locale, as on Android.</summary>
        static void SetCulture(string language)
        {
            try
            {
                var culture = new System.Globalization.CultureInfo(language.Replace('_', '-'));
                System.Globalization.CultureInfo.DefaultThreadCurrentCulture = culture;
                System.Globalization.CultureInfo.DefaultThreadCurrentUICulture = culture;
            }
            catch (System.Globalization.CultureNotFoundException)
            {
            }
        }

        void SetUpPlugins()
        {
            Xamarin.Auth.AccountStore.FilePath = Path.Combine(_Options.DataDirectory, ".accounts");
            if (Plugin.Geolocator.CrossGeolocator.Current is Plugin.Geolocator.DeviceGeolocator geolocator)
            {
                if (DeviceHost.Location != null)
                    geolocator.LastKnownLocation = new Plugin.Geolocator.Abstractions.Position(DeviceHost.Location.Item1, DeviceHost.Location.Item2);
                foreach (var place in Places)
                    geolocator.Places[place.Key] = new Plugin.Geolocator.Abstractions.Position(place.Value.Item1, place.Value.Item2);
            }
            if (Plugin.PushNotification.CrossPushNotification.Current is Plugin.PushNotification.DevicePushNotification push)
                push.RefreshToken(PushToken());
        }

        /// <summary>The places the device's geocoder knows by name.</summary>
        static readonly Dictionary<string, Tuple<double, double>> Places = new Dictionary<string, Tuple<double, double>>
        {
            { "Warsaw", Tuple.Create(52.2297, 21.0122) },
            { "Poznan", Tuple.Create(52.4064, 16.9252) },
            { "Krakow", Tuple.Create(50.0647, 19.9450) },
            { "Berlin", Tuple.Create(52.5200, 13.4050) },
            { "Paris", Tuple.Create(48.8566, 2.3522) },
            { "London", Tuple.Create(51.5074, -0.1278) },
            { "Madrid", Tuple.Create(40.4168, -3.7038) },
            { "Rome", Tuple.Create(41.9028, 12.4964) },
            { "Kyiv", Tuple.Create(50.4501, 30.5234) },
            { "Sao Paulo", Tuple.Create(-23.5505, -46.6333) }
        };

        /// <summary>The device's push token, kept in its data folder so it stays the same across starts.</summary>
        string PushToken()
        {
            var file = Path.Combine(_Options.DataDirectory, "push-token");
            if (!File.Exists(file))
                File.WriteAllText(file, "device-" + Guid.NewGuid().ToString("N"));
            return File.ReadAllText(file).Trim();
        }

        public void Dispose()
        {
            _Stop.Cancel();
            _UiThread?.Join(2000);
        }
    }
}
