// Plain stand-in of Android's Activity, its attribute and result codes: the device keeps the activity stack
// (Android.Runtime.DeviceHost) and calls the lifecycle methods.
using System;
using System.Reflection;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityAttribute : Attribute
    {
        public string Label { get; set; }
        public bool MainLauncher { get; set; }
        public string Icon { get; set; }
        public string Theme { get; set; }
        public bool NoHistory { get; set; }
        public ScreenOrientation ScreenOrientation { get; set; }
        public ConfigChanges ConfigurationChanges { get; set; }
    }

    public enum Result
    {
        Canceled = 0,
        FirstUser = 1,
        Ok = -1
    }

    public class Activity : ContextWrapper
    {
        bool _Finished;

        /// <summary>Whether the activity leaves the back stack once another one starts (ActivityAttribute.NoHistory).</summary>
        public bool NoHistory => GetType().GetCustomAttribute<ActivityAttribute>()?.NoHistory == true;

        public bool IsFinishing => _Finished;

        /// <summary>The layout set by SetContentView (its resource id), 0 before.</summary>
        public int ContentLayoutId { get; private set; }

        public override void StartActivity(Intent intent) => StartActivityForResult(intent, -1);

        public override void StartActivity(Type type) => DeviceHost.StartActivity(type, this);

        public virtual void StartActivityForResult(Intent intent, int requestCode)
        {
            if (intent.Component != null)
                DeviceHost.StartActivity(intent.Component, this, requestCode);
            else
                DeviceHost.StartIntent(intent, this, requestCode);
        }

        public virtual void SetContentView(int layoutResId) => ContentLayoutId = layoutResId;

        public virtual void Finish()
        {
            if (_Finished)
                return;
            _Finished = true;
            OnPause();
            OnDestroy();
            DeviceHost.Finished(this);
        }

        public virtual void OnBackPressed() => Finish();

        public void RunOnUiThread(Action action) => DeviceHost.Post(action);

        /// <summary>Runs the creation lifecycle (the device calls it once the activity is on the stack).</summary>
        public void Create()
        {
            OnCreate(null);
            OnStart();
            OnResume();
        }

        /// <summary>Hands a result back to this activity (request started with StartActivityForResult).</summary>
        public void DeliverResult(int requestCode, Result resultCode, Intent data) => OnActivityResult(requestCode, resultCode, data);

        protected virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnStart() { }
        protected virtual void OnResume() { }
        protected virtual void OnPause() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnActivityResult(int requestCode, Result resultCode, Intent data) { }
    }
}
