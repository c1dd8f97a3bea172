/*
 * Tells the user that a crop-protection record needs all of its fields filled, as a single
 * synchronous simple notification with RES_CMN_INFO first; the dispatcher goes only to the base
 * constructor.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using MidaDex.Mobile.Localization;
using MvvmCross.Base;

namespace MidaDex.Mobile.Notifications
{
    public class CropProtectionRecordNotificationService : MainThreadNotificationService, ICropProtectionRecordNotificationService
    {
        public CropProtectionRecordNotificationService(IMvxMainThreadAsyncDispatcher mainThreadDispatcher) : base(mainThreadDispatcher)
        {
        }

        public void NotifyAllFieldsAreRequired()
            => ShowSimpleNotification(AppResources.RES_CMN_INFO, AppResources.RES_CROP_PROTECTION_RECORD_FIELDS_ARE_EMPTY);
    }
}
