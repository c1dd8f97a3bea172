/*
 * Picks an icon for a settings item type from four string properties set in markup; a type it does
 * not list is rejected with an exception rather than drawn with a fallback icon.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.ViewModels.Settings;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class SettingsTypeToImageConverter : IValueConverter
    {
        /// <summary>
        /// Each icon property is returned as-is; an unset property yields null and no image.
        /// </summary>
        public string SubscriptionIcon { get; set; }
        public string NotificationsIcon { get; set; }
        public string SupportIcon { get; set; }
        public string TutorialIcon { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to the nullable enum lets null through but throws InvalidCastException for
            // a value of another type.
            var type = (SettingsViewModel.SettingsType?)value;
            if (type != null)
            {
                switch (type)
                {
                    case SettingsViewModel.SettingsType.Subscription:
                        return SubscriptionIcon;

                    case SettingsViewModel.SettingsType.Notifications:
                        return NotificationsIcon;

                    case SettingsViewModel.SettingsType.Support:
                        return SupportIcon;

                    case SettingsViewModel.SettingsType.Tutorial:
                        return TutorialIcon;
                }
            }

            // Reached for null or an enum value without a case, so every bound type needs an icon
            // mapped above.
            throw new ArgumentOutOfRangeException(nameof(value), value, null);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
