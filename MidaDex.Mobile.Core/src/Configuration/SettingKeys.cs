/*
 * Groups typed setting keys by topic as static fields, each built once from a string name and a
 * second value of the key's type, such as true, an empty string or null.
 */
using MidaDex.Mobile.Core.Repositories;

namespace MidaDex.Mobile.Core.Configuration
{
    public static class SettingKeys
    {
        public static class Notifications
        {
            public static readonly SettingKey<bool> IsNotificationAllowed = new SettingKey<bool>("IsNotificationAllowed", true);

            /// <summary>
            /// The notification token passes an empty string as its second value, while the device
            /// and email keys pass null.
            /// </summary>
            public static readonly SettingKey<string> NotificationToken = new SettingKey<string>("NotificationToken", string.Empty);
        }

        public static class DeviceInfoSettings
        {
            /// <summary>
            /// Both device keys pass null rather than an empty string, so code reading them must
            /// handle null as well as blank.
            /// </summary>
            public static readonly SettingKey<string> InstallationId = new SettingKey<string>("InstallationId", null);

            public static readonly SettingKey<string> OriginalInstallationId = new SettingKey<string>("OriginalInstallationId", null);
        }

        public static class UserRegistrationSettings
        {
            public static readonly SettingKey<bool> IsUserRegistered = new SettingKey<bool>("IsUserRegistered", false);

            public static readonly SettingKey<string> UserAuthorizationEmail = new SettingKey<string>("UserAuthorizationEmail", null);
        }

        public static class TermsAndConditionsSettings
        {
            /// <summary>
            /// The string name AreTermsAndConditionsAccepted differs from the field name, so
            /// searching for one will not find the other.
            /// </summary>
            public static readonly SettingKey<bool> TermsAndConditionsAccepted = new SettingKey<bool>("AreTermsAndConditionsAccepted", false);
        }

        public static class GDPRSettings
        {
            public static readonly SettingKey<bool> IsAccepted = new SettingKey<bool>("IsGDPRAccepted", false);
        }

        public static class ProVersionSettings
        {
            public static readonly SettingKey<bool> WasSubscriptionValid = new SettingKey<bool>("WasSubscriptionValid", false);
        }
    }
}
