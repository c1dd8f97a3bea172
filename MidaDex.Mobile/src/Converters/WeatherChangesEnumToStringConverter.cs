/*
 * Turns a WeatherChanges value into its localized label and accepts no other input; both
 * wrong-type and unlisted values throw instead of showing a fallback string.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Settings;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherChangesEnumToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a value of another type throws ArgumentException whose message is the
            // parameter name "value".
            if (!(value is WeatherChanges weatherChanges))
                throw new ArgumentException(nameof(value));

            // Each of the four listed values has its own text; any other number cast to the enum
            // reaches the default branch.
            switch (weatherChanges)
            {
                case WeatherChanges.None:
                    return AppResources.RES_WEATHER_CHANGES_NONE;

                case WeatherChanges.GoodWeatherOnly:
                    return AppResources.RES_WEATHER_CHANGES_GOOD_ONLY;

                case WeatherChanges.BadWeatherOnly:
                    return AppResources.RES_WEATHER_CHANGES_BAD_ONLY;

                case WeatherChanges.All:
                    return AppResources.RES_WEATHER_CHANGES_ALL;

                // Thrown with no argument name, so the exception does not identify the offending
                // value.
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
