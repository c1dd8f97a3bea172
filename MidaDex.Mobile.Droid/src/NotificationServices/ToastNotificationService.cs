/*
 * Base for toast notifiers. ShowSimpleToast shows text through Application.Context, so no activity
 * is needed, and it is long by default.
 */
using Android.App;
using Android.Widget;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    public abstract class ToastNotificationService
    {
        public void ShowSimpleToast(string content, ToastLength length = ToastLength.Long)
        {
            Toast.MakeText(Application.Context, content, length).Show();
        }
    }
}
