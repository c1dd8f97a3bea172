/*
 * Gives the localized label for a main menu entry. Most entry types map straight to a resource
 * string. Logout instead builds a message from the stored user email, which it reads through the
 * configuration repository. A null entry, or one whose Type is null, gives an empty string.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Configuration;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Localization;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class MainMenuEntryToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The cast throws InvalidCastException for a non-null value that isn't a
            // MainMenuEntry; the null-conditional guards only against null.
            switch (((MainMenuEntry)value)?.Type)
            {
                case Core.Model.Enums.MainMenuEntryType.FieldsList:
                    return AppResources.RES_MENU_FIELDS_LIST;
                case Core.Model.Enums.MainMenuEntryType.FieldsRecords:
                    return AppResources.RES_MENU_FIELDS_RECORDS;
                case Core.Model.Enums.MainMenuEntryType.MoreFields:
                    return AppResources.RES_MENU_MORE_FIELDS;
                case Core.Model.Enums.MainMenuEntryType.Partners:
                    return AppResources.RES_MENU_PARTNERS;
                case Core.Model.Enums.MainMenuEntryType.Settings:
                    return AppResources.RES_MENU_SETTINGS;
                case Core.Model.Enums.MainMenuEntryType.LoginWithGoogle:
                    return AppResources.RES_MENU_LOGIN_WITH_GOOGLE;
                case Core.Model.Enums.MainMenuEntryType.Logout:
                    return GetLogoutMessage();
                case null:
                    return string.Empty;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private object GetLogoutMessage()
        {
            // The repository is resolved from the MvvmCross container on each Logout conversion
            // rather than cached, so the email shown is the one stored when the label is rendered.
            var configurationRepository = Mvx.IoCProvider.Resolve<Core.Repositories.IConfigurationRepository>();
            return string.Format(AppResources.RES_MENU_LOGOUT, configurationRepository.GetValue<string>(SettingKeys.UserRegistrationSettings.UserAuthorizationEmail));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
