/*
 * Fills the localized weather-for-hour text with the short time of a field's calculation date.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class FieldToWeatherTimeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Starts empty, so a missing field or a null date still gives the resource text, with
            // an empty string in its placeholder rather than the no-data text.
            var calculationDate = string.Empty;
            if (value is FieldWithWeather field)
            {
                calculationDate = field.CalculationDate?.ToString("t") ?? string.Empty;
            }

            return String.Format(AppResources.RES_FIELD_PREVIEW_WEATHER_FOR_HOUR, calculationDate);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
