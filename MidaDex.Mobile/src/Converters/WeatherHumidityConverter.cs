/*
 * Formats the humidity of a Weather object as a percentage, or the localized no-data text when
 * there is none.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherHumidityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The whole Weather object is bound; a null or non-Weather value counts as no data.
            var weather = value as Weather;
            if (weather?.Humidity != null)
            {
                // The D format prints the integer without separators, so a humidity of 65 becomes
                // "65%".
                return $"{weather.Humidity:D}%";
            }

            return AppResources.RES_CMN_NO_DATA;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
