/*
 * Shows a three-button AlertDialog on the current activity and turns the user's choice into a
 * Task<int>. Each button handler completes a shared TaskCompletionSource with the DialogButtonType
 * value for positive, neutral or negative. The class is also the cancel listener and completes the
 * task with Cancel. The dialog is shown on the main thread, while the task is returned at once.
 */
using MidaDex.Mobile.Notifications;
using Android.App;
using Android.Content;
using Android.Runtime;
using Plugin.CurrentActivity;
using Xamarin.Forms;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    /// <summary>
    /// Derives from Java.Lang.Object so the instance can be handed to Android as an
    /// IDialogInterfaceOnCancelListener.
    /// </summary>
    public class PlatformNotificationsExtension : Java.Lang.Object, IPlatformNotificationsExtension, IDialogInterfaceOnCancelListener
    {
        private TaskCompletionSource<int> _TaskCompletionSource;

        public Task<int> ShowMessageWithThreeAnswers(string title, string message, string firstButton, string secondButton, string thirdButton, bool setCancelable = true, bool showAlertIcon = true)
        {
            // Each call replaces the field, and every handler reads the field when it runs, not
            // when it was registered.
            _TaskCompletionSource = new TaskCompletionSource<int>();
            var builder = new AlertDialog.Builder(CrossCurrentActivity.Current.Activity);

            if (showAlertIcon)
                builder.SetIconAttribute(global::Android.Resource.Attribute.AlertDialogIcon);

            builder.SetTitle(title);
            builder.SetMessage(message);
            builder.SetCancelable(setCancelable);

            builder.SetPositiveButton(firstButton, (s, e) =>
            {
                _TaskCompletionSource.SetResult((int)DialogButtonType.Positive);
            });

            builder.SetNeutralButton(secondButton, (s, e) =>
            {
                _TaskCompletionSource.SetResult((int)DialogButtonType.Neutral);
            });

            builder.SetNegativeButton(thirdButton, (s, e) =>
            {
                _TaskCompletionSource.SetResult((int)DialogButtonType.Negative);
            });

            builder.SetOnCancelListener(this);

            // Show is queued to the main thread, so the method may return before the dialog
            // appears.
            Device.BeginInvokeOnMainThread(() =>
            {
                builder.Show();
            });

            return _TaskCompletionSource.Task;
        }

        public void OnCancel(IDialogInterface dialog)
        {
            _TaskCompletionSource.SetResult((int)DialogButtonType.Cancel);
            dialog.Dispose();
        }

    }
}
