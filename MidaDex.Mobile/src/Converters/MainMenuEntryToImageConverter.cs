/*
 * Turns a main menu entry into an image source for its icon. The icon file names are settable
 * properties. Each name goes through FFImageLoading's ImageSourceConverter, which is created on
 * the first call and reused, and the binding's target type and culture are passed on to it.
 * Convert only casts the value and prepares that converter; ConvertToImageSource chooses the image
 * by entry type.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model;
using FFImageLoading.Forms;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class MainMenuEntryToImageConverter : IValueConverter
    {
        private ImageSourceConverter _imageSourceConverter;

        public String FieldsListImage { get; set; }
        public String FieldsRecordsImage { get; set; }
        public String MoreFieldsImage { get; set; }
        public String PartnersImage { get; set; }
        public String SettingsImage { get; set; }
        public String LoginWithGoogleImage { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A direct cast: null passes through and leads to a null result below, but a value of
            // another type throws InvalidCastException.
            var menuEntry = (MainMenuEntry)value;
            if (_imageSourceConverter == null)
            {
                _imageSourceConverter = new ImageSourceConverter();
            }

            return ConvertToImageSource(targetType, culture, menuEntry);
        }

        private object ConvertToImageSource(Type targetType, CultureInfo culture, MainMenuEntry menuEntry)
        {
            // Switching on the nullable Type lets a null entry reach the null case instead of
            // throwing.
            switch (menuEntry?.Type)
            {
                case Core.Model.Enums.MainMenuEntryType.FieldsList:
                    return _imageSourceConverter.Convert(FieldsListImage, targetType, null, culture);
                case Core.Model.Enums.MainMenuEntryType.FieldsRecords:
                    return _imageSourceConverter.Convert(FieldsRecordsImage, targetType, null, culture);
                case Core.Model.Enums.MainMenuEntryType.MoreFields:
                    return _imageSourceConverter.Convert(MoreFieldsImage, targetType, null, culture);
                case Core.Model.Enums.MainMenuEntryType.Partners:
                    return _imageSourceConverter.Convert(PartnersImage, targetType, null, culture);
                case Core.Model.Enums.MainMenuEntryType.Settings:
                    return _imageSourceConverter.Convert(SettingsImage, targetType, null, culture);
                case Core.Model.Enums.MainMenuEntryType.LoginWithGoogle:
                // Logout has no icon of its own and shows the same image as LoginWithGoogle.
                case Core.Model.Enums.MainMenuEntryType.Logout:
                    return _imageSourceConverter.Convert(LoginWithGoogleImage, targetType, null, culture);
                case null:
                    return null;
                // Any entry type not listed throws, so a new MainMenuEntryType needs a case here
                // as well as in MainMenuEntryToStringConverter.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
