/*
 * Confirms that a field was saved with a long toast, implementing the core notification interface
 * on top of ToastNotificationService.ShowSimpleToast.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using Android.Widget;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    public class EditFieldNotificationService : ToastNotificationService, IEditFieldNotificationService
    {
        public void NotifyUserThatDataWasSavedSuccessfully()
        {
            ShowSimpleToast(AppResources.RES_EDIT_FIELD_FIELD_WAS_SAVED_TIP, ToastLength.Long);
        }
    }
}
