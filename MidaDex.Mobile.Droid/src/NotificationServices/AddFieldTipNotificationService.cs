/*
 * Shows a long toast telling the user to tap the map to set a location, using
 * ToastNotificationService's ShowSimpleToast.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using Android.Widget;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    public class AddFieldTipNotificationService : ToastNotificationService, IAddFieldTipNotificationService
    {
        public void ShowTipTapOnMapToSetLocation()
        {
            ShowSimpleToast(AppResources.RES_ADD_FIELD_TIP_TAP_ON_MAP, ToastLength.Long);
        }
    }
}
