/*
 * Formats a Weather object's wind speed using the app's unit format, which is fetched through
 * MvvmCross on first use and kept by this converter instance. Missing speed gives the no-data
 * text; an Undefined format gives a dash; Imperial uses the miles-per-hour template and every
 * other format the meters-per-second one.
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
    public class WeatherToDisplayWindConverter : IValueConverter
    {
        #region Constants

        /// <summary>
        /// Shown in place of any speed when the unit format is Undefined.
        /// </summary>
        private const string Undefined = "-";

        #endregion

        #region Fields

        /// <summary>
        /// Null means not yet read; after the first lookup this value is reused and never
        /// refreshed.
        /// </summary>
        private UnitFormat? _unitFormat;

        #endregion

        #region Implementation of IValueConverter

        /// <summary>
        /// Принимает объекта типа <see cref="Weather"/>.
        /// Отдает значение скорости ветра, приведенное в соответствие с указанными пользователем единицами измерения.
        /// </summary>
        /// <returns>Значение скорости ветра, приведенное в соответствие с указанными пользователем единицами измерения.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var weather = value as Weather;
            // Null weather or a null speed returns before the unit service is touched.
            if (weather?.WindSpeed == null)
            {
                return AppResources.RES_CMN_NO_DATA;
            }

            // The raw speed is passed to the template unconverted; only the text and unit label
            // vary with the format.
            var windSpeed = weather.WindSpeed.Value;

            // Resolved lazily here so that no-data calls never need the service.
            if (_unitFormat == null)
                _unitFormat = Mvx.Resolve<IUnitsFormatService>()
                                 .GetUnitFormat();

            switch (_unitFormat)
            {
                // An Undefined format hides the value entirely, even when a speed is present.
                case UnitFormat.Undefined:
                    return Undefined;

                case UnitFormat.Imperial:
                    return string.Format(AppResources.RES_WIND_SPEED_MILES_HOUR, windSpeed);

                case UnitFormat.Metric:
                case UnitFormat.Standard:
                // A null format after lookup or an unlisted value also falls here and shows meters
                // per second.
                default:
                    return string.Format(AppResources.RES_WIND_SPEED_METER_SEC, windSpeed);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        #endregion
    }
}
