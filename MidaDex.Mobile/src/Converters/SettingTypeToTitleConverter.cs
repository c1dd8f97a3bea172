/*
 * Turns a settings item type into its localized title string for display; conversion runs one way
 * only.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.ViewModels.Settings;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class SettingTypeToTitleConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing to the nullable enum lets a null binding through as null, but any value of
            // another type throws InvalidCastException.
            var type = (SettingsViewModel.SettingsType?) value;
            // Null, and any enum value not handled by the switch, end at the empty-string return
            // below rather than throwing.
            if (type != null)
            {
                switch (type)
                {
                    case SettingsViewModel.SettingsType.Subscription:
                        return AppResources.RES_SETTINGS_SUBSCRIPTION;

                    case SettingsViewModel.SettingsType.Notifications:
                        return AppResources.RES_SETTINGS_NOTIFICATIONS;

                    case SettingsViewModel.SettingsType.Support:
                        return AppResources.RES_SETTINGS_SUPPORT;

                    case SettingsViewModel.SettingsType.Tutorial:
                        return AppResources.RES_SETTINGS_SHOWTUTORIAL;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Titles are display-only, so converting back is not supported and throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
