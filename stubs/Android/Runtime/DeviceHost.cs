// Plain stand-in of the Android device's side of the platform: the UI thread's loop, the activity stack, the
// dialogs, toasts and opened intents shown on the device's screen, and the device's settings. The device program
// (stubs/Device) runs the loop, reads these and prints them; nothing here is part of the real Android API.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Android.App;
using Android.Content;

namespace Android.Runtime
{
    /// <summary>A dialog on the device's screen (AlertDialog, DialogFragment, Forms alert or action sheet).</summary>
    public class DeviceDialog
    {
        public string Title { get; set; }
        public string Message { get; set; }
        public Android.Views.View View { get; set; }
        public bool Cancelable { get; set; } = true;
        /// <summary>Button texts and what each does, in screen order.</summary>
        public List<KeyValuePair<string, Action>> Buttons { get; } = new List<KeyValuePair<string, Action>>();
        public Action OnCancel { get; set; }
        public Action OnDismiss { get; set; }
    }

    /// <summary>The device: its settings, its UI thread and what it shows besides the app's page.</summary>
    public static class DeviceHost
    {
        static readonly BlockingCollection<Action> _Queue = new BlockingCollection<Action>();
        static int _MainThreadId = -1;
        static long _LastActivityTicks = DateTime.UtcNow.Ticks;

        #region Settings

        /// <summary>The device's locale, e.g. <c>en</c> or <c>pt_BR</c>.</summary>
        public static string Language { get; set; } = "en";
        /// <summary>The Google account the sign-in returns; null when none is set up.</summary>
        public static string Account { get; set; }
        /// <summary>The last known location (latitude, longitude); null when unknown.</summary>
        public static Tuple<double, double> Location { get; set; }
        /// <summary>Whether the OS allows the app's notifications.</summary>
        public static bool NotificationsEnabled { get; set; } = true;
        /// <summary>The app's private storage.</summary>
        public static string DataDirectory { get; set; } = Path.GetFullPath("device-data");
        /// <summary>The folder holding the head's Resources/ and Assets/.</summary>
        public static string AppDirectory { get; set; } = AppDomain.CurrentDomain.BaseDirectory;
        public static string PackageName { get; set; } = "com.midadex.mobile";
        public static string VersionName { get; set; } = "1.0";

        #endregion

        #region Screen outputs

        /// <summary>Toasts shown since the device last printed its screen.</summary>
        public static List<string> Toasts { get; } = new List<string>();
        /// <summary>Intents other apps would have opened ("opened: ..."), since the last screen.</summary>
        public static List<string> Opened { get; } = new List<string>();
        /// <summary>Open dialogs, the top one last.</summary>
        public static List<DeviceDialog> Dialogs { get; } = new List<DeviceDialog>();
        /// <summary>Started activities, the current one last.</summary>
        public static List<Activity> Activities { get; } = new List<Activity>();
        public static Activity CurrentActivity => Activities.LastOrDefault();
        /// <summary>Raised on the UI thread when the last activity finished (the app closed).</summary>
        public static event Action AppClosed;
        /// <summary>Raised on the UI thread each time the queue has been drained.</summary>
        public static event Action Idle;
        /// <summary>Answers for intents started for a result, keyed by the intent's action.</summary>
        public static Dictionary<string, Func<Intent, Tuple<Result, Intent>>> ResultProviders { get; } =
            new Dictionary<string, Func<Intent, Tuple<Result, Intent>>>();

        public static void ShowToast(string text) { Touch(); lock (Toasts) Toasts.Add(text); }

        public static void ShowDialog(DeviceDialog dialog) { Touch(); Dialogs.Add(dialog); }

        public static void CloseDialog(DeviceDialog dialog)
        {
            Touch();
            if (Dialogs.Remove(dialog))
                dialog.OnDismiss?.Invoke();
        }

        #endregion

        #region UI thread

        public static bool IsMainThread => Thread.CurrentThread.ManagedThreadId == _MainThreadId;

        /// <summary>Time of the last thing that happened on the device (UI work, dialogs, toasts).</summary>
        public static DateTime LastActivity => new DateTime(Interlocked.Read(ref _LastActivityTicks), DateTimeKind.Utc);

        public static bool HasPendingWork => _Queue.Count > 0;

        /// <summary>Whether the UI thread is running an action now.</summary>
        public static bool IsBusy => Volatile.Read(ref _Busy) != 0;

        static int _Busy;

        public static void Touch() => Interlocked.Exchange(ref _LastActivityTicks, DateTime.UtcNow.Ticks);

        /// <summary>Queues an action for the UI thread.</summary>
        public static void Post(Action action)
        {
            Touch();
            _Queue.Add(action);
        }

        /// <summary>Runs the action on the UI thread and waits for it.</summary>
        public static void Invoke(Action action)
        {
            if (IsMainThread) { action(); return; }
            Exception error = null;
            using (var done = new ManualResetEventSlim())
            {
                Post(() => { try { action(); } catch (Exception e) { error = e; } finally { done.Set(); } });
                done.Wait();
            }
            if (error != null)
                throw new TargetInvocationException(error);
        }

        /// <summary>Runs the action on the UI thread; false when the UI thread did not get to it in time (the app hangs).</summary>
        public static bool TryInvoke(Action action, TimeSpan timeout)
        {
            if (IsMainThread) { action(); return true; }
            var done = new ManualResetEventSlim();
            Post(() => { try { action(); } finally { done.Set(); } });
            return done.Wait(timeout);
        }

        /// <summary>Makes the calling thread the UI thread (with a synchronization context that posts to it).</summary>
        public static void BecomeMainThread()
        {
            _MainThreadId = Thread.CurrentThread.ManagedThreadId;
            SynchronizationContext.SetSynchronizationContext(new UiSynchronizationContext());
        }

        /// <summary>The UI thread's loop: runs queued actions until cancelled; errors go to <paramref name="onError"/>.</summary>
        public static void RunLoop(CancellationToken token, Action<Exception> onError)
        {
            if (!IsMainThread)
                BecomeMainThread();
            while (!token.IsCancellationRequested)
            {
                Action action;
                try
                {
                    if (!_Queue.TryTake(out action, 50, token))
                        continue;
                }
                catch (OperationCanceledException)
                {
                    break;
                }
                Volatile.Write(ref _Busy, 1);
                try
                {
                    action();
                }
                catch (Exception e)
                {
                    onError?.Invoke(e);
                }
                finally
                {
                    Volatile.Write(ref _Busy, 0);
                }
                Touch();
                if (_Queue.Count == 0)
                {
                    try { Idle?.Invoke(); }
                    catch (Exception e) { onError?.Invoke(e); }
                }
            }
        }

        class UiSynchronizationContext : SynchronizationContext
        {
            public override void Post(SendOrPostCallback d, object state) => DeviceHost.Post(() => d(state));

            public override void Send(SendOrPostCallback d, object state) => Invoke(() => d(state));

            public override SynchronizationContext CreateCopy() => this;
        }

        #endregion

        #region Activities

        /// <summary>Creates and shows an activity of the given type (on the UI thread, after the current work).</summary>
        public static void StartActivity(Type activityType, Activity from = null, int requestCode = -1)
        {
            Post(() =>
            {
                var activity = (Activity)Activator.CreateInstance(activityType);
                Activities.Add(activity);
                if (from != null && from.NoHistory)
                    from.Finish();
                activity.Create();
            });
        }

        /// <summary>An intent that no activity of the app handles: the device answers it or shows it as opened.</summary>
        public static void StartIntent(Intent intent, Activity from, int requestCode)
        {
            Func<Intent, Tuple<Result, Intent>> provider;
            if (intent.Action != null && ResultProviders.TryGetValue(intent.Action, out provider))
            {
                Post(() =>
                {
                    var answer = provider(intent);
                    if (from != null && requestCode >= 0)
                        from.DeliverResult(requestCode, answer.Item1, answer.Item2);
                });
                return;
            }
            lock (Opened)
                Opened.Add(intent.Action == Intent.ActionView || intent.Action == Intent.ActionDial
                    ? intent.Data?.ToString()
                    : $"{intent.Action ?? "intent"} {intent.Data}".Trim());
            Touch();
        }

        internal static void Finished(Activity activity)
        {
            Activities.Remove(activity);
            if (Activities.Count == 0)
                AppClosed?.Invoke();
        }

        #endregion

        #region Resources

        /// <summary>The head's generated Resource class (numeric ids), found next to the launcher activity.</summary>
        public static Type ResourceClass { get; set; }

        static Dictionary<int, string> _NamesById;

        /// <summary>The resource name ("layout/SplashScreen") for a numeric id, read from the Resource class.</summary>
        public static string GetResourceName(int id)
        {
            if (_NamesById == null)
            {
                var names = new Dictionary<int, string>();
                if (ResourceClass != null)
                    foreach (var nested in ResourceClass.GetNestedTypes())
                        foreach (var field in nested.GetFields(BindingFlags.Public | BindingFlags.Static))
                            if (field.FieldType == typeof(int) && !names.ContainsKey((int)field.GetValue(null)))
                                names[(int)field.GetValue(null)] = ResourceKind(nested.Name) + "/" + field.Name;
                _NamesById = names;
            }
            string name;
            return _NamesById.TryGetValue(id, out name) ? name : null;
        }

        /// <summary>The numeric id of a resource ("drawable", "icon"); 0 when the app has none.</summary>
        public static int GetResourceId(string kind, string name)
        {
            var nested = ResourceClass?.GetNestedTypes().FirstOrDefault(t => ResourceKind(t.Name) == kind);
            var field = nested?.GetField(name, BindingFlags.Public | BindingFlags.Static);
            return field != null && field.FieldType == typeof(int) ? (int)field.GetValue(null) : 0;
        }

        static string ResourceKind(string nestedClass) => nestedClass == "Attribute" ? "attr" : nestedClass.ToLowerInvariant();

        /// <summary>A file of the head's resources, e.g. "layout/SplashScreen.xml".</summary>
        public static string ResourcePath(string relative) => Path.Combine(AppDirectory, "Resources", relative);

        #endregion
    }
}

namespace Android.Runtime
{
    /// <summary>Plain stand-in of Xamarin.Android's resource id fix-up: the device reads the ids as they are.</summary>
    public static class ResourceIdManager
    {
        public static void UpdateIdValues()
        {
        }
    }
}
