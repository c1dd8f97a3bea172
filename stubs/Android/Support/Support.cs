// Plain stand-in of the Android support libraries the head uses: fragment activities and dialog fragments
// (their dialogs go to the device's screen), the compat helpers, AppCompat's alert dialog and the design TabLayout.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;

namespace Android.Support.V4.App
{
    public class NotificationManagerCompat : Java.Lang.Object
    {
        NotificationManagerCompat() { }

        public static NotificationManagerCompat From(Context context) => new NotificationManagerCompat();

        /// <summary>Whether the OS allows the app's notifications (the device's --notifications option).</summary>
        public bool AreNotificationsEnabled() => DeviceHost.NotificationsEnabled;
    }

    public class FragmentManager : Java.Lang.Object
    {
        internal FragmentManager(FragmentActivity activity) { Activity = activity; }

        internal FragmentActivity Activity { get; }

        public List<Fragment> Fragments { get; } = new List<Fragment>();

        public Fragment FindFragmentByTag(string tag) => Fragments.Find(f => f.Tag == tag);
    }

    public class FragmentActivity : Android.App.Activity
    {
        FragmentManager _FragmentManager;

        public FragmentManager SupportFragmentManager => _FragmentManager ?? (_FragmentManager = new FragmentManager(this));
    }

    public class Fragment : Java.Lang.Object
    {
        public FragmentActivity Activity { get; internal set; }
        public string Tag { get; internal set; }
        public Context Context => Activity;
        public Android.Content.Res.Resources Resources => Activity.Resources;
    }

    /// <summary>A fragment showing a dialog; a cancel of the dialog comes back to OnCancel.</summary>
    public class DialogFragment : Fragment, IDialogInterfaceOnCancelListener
    {
        public Dialog Dialog { get; private set; }

        /// <summary>
        /// Never passed to the dialog in this stub, so a non-cancelable fragment's dialog can still
        /// be cancelled; the support library applies it to the dialog.
        /// </summary>
        public bool Cancelable { get; set; } = true;

        public virtual Dialog OnCreateDialog(Bundle savedInstanceState) => new Dialog(Activity);

        public virtual void OnCancel(IDialogInterface dialog) { }

        public virtual void OnDismiss(IDialogInterface dialog) { }

        /// <summary>
        /// The dialog is created and shown at once in this stub; the support library commits a
        /// fragment transaction and creates the dialog later on the UI thread.
        /// </summary>
        public void Show(FragmentManager manager, string tag)
        {
            Activity = manager.Activity;
            Tag = tag;
            manager.Fragments.Add(this);
            Dialog = OnCreateDialog(null);
            Dialog.SetOnCancelListener(this);
            Dialog.SetOnDismiss(() =>
            {
                manager.Fragments.Remove(this);
                OnDismiss(Dialog);
            });
            Dialog.Show();
        }

        public void Dismiss() => Dialog?.Dismiss();
    }
}

namespace Android.Support.V4.Content
{
    public static class ContextCompat
    {
        public static int GetColor(Context context, int id)
        {
            var name = DeviceHost.GetResourceName(id) ?? throw new InvalidOperationException("No colour resource " + id);
            return Android.Content.Res.Resources.ParseColor("@" + name);
        }
    }
}

namespace Android.Support.V7.App
{
    public class AppCompatActivity : Android.Support.V4.App.FragmentActivity
    {
    }

    public class AppCompatDialogFragment : Android.Support.V4.App.DialogFragment
    {
    }

    public class AlertDialog : Android.App.AlertDialog
    {
        internal AlertDialog(Context context) : base(context) { }

        /// <summary>AppCompat's alert dialog builder (the same dialog on the device).</summary>
        public new class Builder : Java.Lang.Object
        {
            readonly Android.App.AlertDialog.Builder _Inner;

            public Builder(Context context) { _Inner = new Android.App.AlertDialog.Builder(context); }

            public Builder SetTitle(string title) { _Inner.SetTitle(title); return this; }
            public Builder SetMessage(string message) { _Inner.SetMessage(message); return this; }
            public Builder SetView(View view) { _Inner.SetView(view); return this; }
            public Builder SetCancelable(bool cancelable) { _Inner.SetCancelable(cancelable); return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _Inner.SetPositiveButton(text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _Inner.SetNeutralButton(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _Inner.SetNegativeButton(text, handler); return this; }

            public Android.App.AlertDialog Create() => _Inner.Create();
        }
    }
}

namespace Android.Support.Design.Widget
{
    /// <summary>The tab strip of a tabbed page: one tab per page, a tab may get a custom view.</summary>
    public class TabLayout : Android.Widget.FrameLayout
    {
        readonly List<Tab> _Tabs = new List<Tab>();

        public TabLayout(Context context) : base(context) { }

        public int TabCount => _Tabs.Count;

        public Tab GetTabAt(int index) => index >= 0 && index < _Tabs.Count ? _Tabs[index] : null;

        public Tab NewTab() => new Tab();

        public void AddTab(Tab tab) => _Tabs.Add(tab);

        public void RemoveAllTabs() => _Tabs.Clear();

        public sealed class Tab : Java.Lang.Object
        {
            public string Text { get; set; }
            public View CustomView { get; private set; }

            public Tab SetText(string text) { Text = text; return this; }
            public Tab SetCustomView(View view) { CustomView = view; return this; }
        }
    }
}
