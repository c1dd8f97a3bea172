/*
 * Result codes returned by the three-option picker: a distinct power of two for each button and
 * one for cancel.
 */
namespace MidaDex.Mobile.Notifications
{
    public class PlatformNotificationsExtensionConsts
    {
        public const int FIRST_BUTTON_RESULT_CODE = 2;

        public const int SECOND_BUTTON_RESULT_CODE = 4;

        public const int THIRD_BUTTON_RESULT_CODE = 8;

        public const int CANCEL_RESULT_CODE = 16;
    }
}
