// Plain stand-in of Android's Context: the app's resources, assets, storage folders and activity starts on the device.
using System;
using Android.Content.PM;
using Android.Content.Res;
using Android.Runtime;
using Android.Util;

namespace Android.Content
{
    public abstract class Context : Java.Lang.Object
    {
        public const string LayoutInflaterService = "layout_inflater";

        static Resources _Resources;
        static AssetManager _Assets;
        static PackageManager _PackageManager;

        /// <summary>The app's external cache folder (on the device: a folder under its data folder).</summary>
        public virtual Java.IO.File ExternalCacheDir { get; set; }

        public virtual Resources Resources => _Resources ?? (_Resources = new Resources());
        public virtual AssetManager Assets => _Assets ?? (_Assets = new AssetManager());
        public virtual PackageManager PackageManager => _PackageManager ?? (_PackageManager = new PackageManager());
        public virtual string PackageName => DeviceHost.PackageName;
        public virtual Context ApplicationContext => Android.App.Application.Context ?? this;

        /// <summary>
        /// Every service except the layout inflater gives null here; Android returns the other
        /// system services.
        /// </summary>
        public virtual object GetSystemService(string name) =>
            name == LayoutInflaterService ? Android.Views.LayoutInflater.FromContext(this) : null;

        public virtual void StartActivity(Intent intent) => DeviceHost.StartIntent(intent, null, -1);

        public virtual void StartActivity(Type type) => DeviceHost.StartActivity(type);

        /// <summary>
        /// defStyleAttr is ignored here; Android looks it up in the theme.
        /// </summary>
        public Android.Content.Res.TypedArray ObtainStyledAttributes(IAttributeSet set, int[] attrs, int defStyleAttr, int defStyleRes) =>
            new TypedArray(this, set, attrs, defStyleRes);
    }

    public class ContextWrapper : Context
    {
    }

    public class Intent : Java.Lang.Object
    {
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";

        public Intent(string action) { Action = action; }
        public Intent(string action, Android.Net.Uri uri) { Action = action; Data = uri; }
        public Intent(Context context, Type type) { Component = type; }

        public string Action { get; set; }
        public Android.Net.Uri Data { get; set; }
        /// <summary>The activity class the intent names (explicit intent), null for an implicit one.</summary>
        public Type Component { get; set; }
        public System.Collections.Generic.Dictionary<string, string> Extras { get; } = new System.Collections.Generic.Dictionary<string, string>();

        public Intent SetData(Android.Net.Uri uri) { Data = uri; return this; }
        public Intent PutExtra(string name, string value) { Extras[name] = value; return this; }
        public string GetStringExtra(string name) { string v; return Extras.TryGetValue(name, out v) ? v : null; }
    }

    public interface IDialogInterface : IDisposable
    {
        void Dismiss();
        void Cancel();
    }

    public interface IDialogInterfaceOnCancelListener
    {
        void OnCancel(IDialogInterface dialog);
    }

    public class DialogClickEventArgs : EventArgs
    {
        public DialogClickEventArgs(int which) { Which = which; }
        public int Which { get; }
    }
}
