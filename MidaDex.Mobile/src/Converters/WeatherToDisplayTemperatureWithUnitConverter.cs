/*
 * Formats the rounded minimum and maximum temperature of a Weather object with a unit-specific
 * localized template. The unit format is fetched through MvvmCross on the first call and then
 * reused by this converter instance.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Abstractions;
using MidaDex.Mobile.Localization;
using MvvmCross;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class WeatherToDisplayTemperatureWithUnitConverter : IValueConverter
    {
        #region Properties

        /// <summary>
        /// Null means not yet read; once set it is never refreshed by this converter.
        /// </summary>
        private UnitFormat? _UnitFormat;

        #endregion

        #region Implementation of IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The lookup happens before the weather check, so even a no-data call reads the unit
            // format.
            if (_UnitFormat == null)
                _UnitFormat = Mvx.Resolve<IUnitsFormatService>()
                                 .GetUnitFormat();

            var weather = value as Weather;

            // Math.Round defaults to rounding halves to even, so 2.5 becomes 2 and 3.5 becomes 4.
            var min = weather?.TemperatureMin != null ? (int?)Math.Round(weather.TemperatureMin.Value) : default(int?);
            var max = weather?.TemperatureMax != null ? (int?)Math.Round(weather.TemperatureMax.Value) : default(int?);

            // Both ends are required; a weather with only one of the two values shows no data.
            if (min == null || max == null)
                return AppResources.RES_CMN_NO_DATA;

            switch (_UnitFormat)
            {
                case UnitFormat.Undefined:
                    // Each template receives min as {0} and max as {1}, for example 12 and 19
                    // after rounding.
                    return string.Format(AppResources.RES_TEMPERATURE_UNDEFINED, min, max);

                case UnitFormat.Imperial:
                    return string.Format(AppResources.RES_TEMPERATURE_IN_FAHRENHEIT, min, max);

                case UnitFormat.Metric:
                    return string.Format(AppResources.RES_TEMPERATURE_IN_CELSIUS, min, max);
            }

            // Any other format value, including null, uses the Kelvin text.
            return string.Format(AppResources.RES_TEMPERATURE_IN_KELWIN, min, max);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
