/*
 * Builds the secondary status text of a settings row from the whole SettingsItem: its Type picks
 * which helper reads DetailInfo, and each helper casts DetailInfo to the kind of value it expects
 * for that type. Subscription rows expect a bool and notification rows a PushNotificationsStatus;
 * other rows show no detail text.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.ViewModels.Settings;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class SettingsDetailInfoToStringConverter : IValueConverter
    {
        #region Implementation of IValueConverter

        /// <summary>
        /// Конвертирует информацию о подробностях пункта настроек в текст, соответствующий статусу и его подробностям.
        /// </summary>
        /// <returns>Текст, соответствующий статусу и его подробностям.</returns>
        /// <param name="value">Объект типа <see cref="SettingsViewModel.SettingsItem"/>.</param>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Anything that is not a SettingsItem, including null, shows as an empty string
            // instead of failing the binding.
            if (!(value is SettingsViewModel.SettingsItem item))
                return string.Empty;

            // The item's Type decides how DetailInfo is read, so DetailInfo must hold the matching
            // kind of value for each type.
            switch (item.Type)
            {
                case SettingsViewModel.SettingsType.Subscription:
                    return ExtractSubscriptionInfo(item.DetailInfo);

                case SettingsViewModel.SettingsType.Notifications:
                    return ExtractNotificationInfo(item.DetailInfo);

                case SettingsViewModel.SettingsType.Support:
                case SettingsViewModel.SettingsType.Tutorial:
                    return string.Empty;

                default:
                    return string.Empty;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Reads DetailInfo as a PushNotificationsStatus; null and unlisted statuses give an empty
        /// string, while a value of another type throws InvalidCastException on the unboxing cast.
        /// </summary>
        private static object ExtractNotificationInfo(object settingsItemDetail)
        {
            var notificationsStatus = (PushNotificationsStatus?)settingsItemDetail;
            if (notificationsStatus != null)
            {
                switch (notificationsStatus)
                {
                    case PushNotificationsStatus.Enabled:
                        return AppResources.RES_PUSH_NOTIFICATIONS_ENABLED;
                    case PushNotificationsStatus.Disabled:
                        return AppResources.RES_PUSH_NOTIFICATIONS_DISABLED;
                    case PushNotificationsStatus.Suspended:
                        return AppResources.RES_PUSH_NOTIFICATIONS_SUSPENDED;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// The unboxing cast requires DetailInfo to hold a bool, so null or any other type throws
        /// here. True shows the active text, false the inactive one.
        /// </summary>
        private static object ExtractSubscriptionInfo(object settingsItemDetail)
        {
            bool isActive = (bool) settingsItemDetail;
            return !isActive ? AppResources.RES_PRO_VERSION_SUBSCRIPTION_INACTIVE : AppResources.RES_PRO_VERSION_SUBSCRIPTION_ACTIVE;
        }

        #endregion
    }
}
