/*
 * Gives the localized temperature unit label for a unit format, for showing next to a temperature
 * value.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class UnitFormatToTemperatureUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null or a value of another type is treated as Undefined, so it shows the
            // undefined-unit text instead of throwing.
            var unitFormat = value is UnitFormat format ? format : UnitFormat.Undefined;

            switch (unitFormat)
            {
                // Undefined has its own label, separate from the fallback used for unlisted
                // values.
                case UnitFormat.Undefined:
                    return AppResources.RES_TEMPERATURE_UNDEFINED_UNIT;

                case UnitFormat.Imperial:
                    return AppResources.RES_TEMPERATURE_FAHRENHEIT_UNIT;

                case UnitFormat.Metric:
                    return AppResources.RES_TEMPERATURE_CELSIUS_UNIT;

                // Any enum value not listed also shows the Kelvin unit.
                case UnitFormat.Standard:
                default:
                    return AppResources.RES_TEMPERATURE_KELWIN_UNIT;
            }
        }

        /// <summary>
        /// Unit labels are display-only; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
