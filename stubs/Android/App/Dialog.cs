// Plain stand-in of Android's Dialog and AlertDialog (with its Builder): a dialog is shown on the device's
// screen (Android.Runtime.DeviceHost.Dialogs); its buttons are answered with the device's `answer` command.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Android.App
{
    public class Dialog : Java.Lang.Object, IDialogInterface
    {
        protected readonly DeviceDialog _Screen = new DeviceDialog();
        IDialogInterfaceOnCancelListener _CancelListener;

        public Dialog(Context context)
        {
            Context = context;
            _Screen.OnCancel = () => { _CancelListener?.OnCancel(this); CancelEvent?.Invoke(this, EventArgs.Empty); };
        }

        public Context Context { get; }

        public bool IsShowing => DeviceHost.Dialogs.Contains(_Screen);

        public event EventHandler CancelEvent;

        public void SetTitle(string title) => _Screen.Title = title;

        public void SetCancelable(bool cancelable) => _Screen.Cancelable = cancelable;

        public void SetOnCancelListener(IDialogInterfaceOnCancelListener listener) => _CancelListener = listener;

        internal void SetOnDismiss(Action action) => _Screen.OnDismiss = action;

        internal DeviceDialog Screen => _Screen;

        public virtual void Show() => DeviceHost.ShowDialog(_Screen);

        public virtual void Dismiss() => DeviceHost.CloseDialog(_Screen);

        public virtual void Cancel()
        {
            DeviceHost.CloseDialog(_Screen);
            _Screen.OnCancel?.Invoke();
        }
    }

    public class AlertDialog : Dialog
    {
        internal AlertDialog(Context context) : base(context) { }

        internal static void AddButton(AlertDialog dialog, string text, int which, EventHandler<DialogClickEventArgs> handler)
        {
            // A null text adds no button, as on Android; an empty text still adds one here, while
            // Android hides it.
            if (text == null)
                return;
            dialog._Screen.Buttons.Add(new KeyValuePair<string, Action>(text, () =>
            {
                dialog.Dismiss();
                handler?.Invoke(dialog, new DialogClickEventArgs(which));
            }));
        }

        /// <summary>Builds an alert dialog; buttons appear in Android's order (negative, neutral, positive).</summary>
        public class Builder : Java.Lang.Object
        {
            readonly Context _Context;
            string _Title, _Message;
            View _View;
            bool _Cancelable = true;
            IDialogInterfaceOnCancelListener _CancelListener;
            readonly SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>> _Buttons =
                new SortedDictionary<int, Tuple<string, EventHandler<DialogClickEventArgs>>>();

            public Builder(Context context) { _Context = context; }

            /// <summary>
            /// The icon is ignored in this stub; Android shows it in the title.
            /// </summary>
            public Builder SetIconAttribute(int attrId) => this;
            public Builder SetIcon(int resId) => this;
            public Builder SetTitle(string title) { _Title = title; return this; }
            public Builder SetMessage(string message) { _Message = message; return this; }
            public Builder SetView(View view) { _View = view; return this; }
            public Builder SetCancelable(bool cancelable) { _Cancelable = cancelable; return this; }
            public Builder SetOnCancelListener(IDialogInterfaceOnCancelListener listener) { _CancelListener = listener; return this; }
            public Builder SetPositiveButton(string text, EventHandler<DialogClickEventArgs> handler) { _Buttons[2] = Tuple.Create(text, handler); return this; }
            public Builder SetNeutralButton(string text, EventHandler<DialogClickEventArgs> handler) { _Buttons[1] = Tuple.Create(text, handler); return this; }
            public Builder SetNegativeButton(string text, EventHandler<DialogClickEventArgs> handler) { _Buttons[0] = Tuple.Create(text, handler); return this; }

            public AlertDialog Create()
            {
                var dialog = new AlertDialog(_Context);
                dialog._Screen.Title = _Title;
                dialog._Screen.Message = _Message;
                dialog._Screen.View = _View;
                dialog.SetCancelable(_Cancelable);
                dialog.SetOnCancelListener(_CancelListener);
                var which = new Dictionary<int, int> { { 2, -1 }, { 1, -3 }, { 0, -2 } };
                foreach (var button in _Buttons)
                    AddButton(dialog, button.Value.Item1, which[button.Key], button.Value.Item2);
                return dialog;
            }

            public AlertDialog Show()
            {
                var dialog = Create();
                dialog.Show();
                return dialog;
            }
        }
    }
}
