/*
 * Gives the localized wind speed unit label for a unit format; Metric, Standard and unlisted
 * values all share the meters-per-second label.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class UnitFormatToWindUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a non-UnitFormat value becomes Undefined, so a missing binding shows the
            // undefined-unit text.
            var unitFormat = value is UnitFormat format ? format : UnitFormat.Undefined;

            switch (unitFormat)
            {
                case UnitFormat.Undefined:
                    return AppResources.RES_WIND_SPEED_UNDEFINED_UNIT;

                case UnitFormat.Imperial:
                    return AppResources.RES_WIND_SPEED_MILES_HOUR_UNIT;

                // Standard shares the Metric label here, unlike the temperature converter, where
                // Standard shows a Kelvin label.
                case UnitFormat.Metric:
                case UnitFormat.Standard:
                default:
                    return AppResources.RES_WIND_SPEED_METER_SEC_UNIT;
            }
        }

        /// <summary>
        /// Display-only; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
