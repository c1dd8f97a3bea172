/*
 * Renders a calculator result's temperature range as rounded whole numbers inside a localized
 * pattern chosen by the user's unit format. The unit format is resolved from the MvvmCross
 * container on the first conversion and cached in the instance, so an existing converter doesn't
 * pick up a later change in the units setting. Results missing either bound, and values that
 * aren't a CalculatorResult, show the no-data text.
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
    public class CalculatorResultToDisplayTemperatureWithUnitConverter : IValueConverter
    {
        private UnitFormat? _UnitFormat;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (_UnitFormat == null)
                _UnitFormat = Mvx.Resolve<IUnitsFormatService>().GetUnitFormat();

            if (value is CalculatorResult calculatorResult
                && calculatorResult != null
                && calculatorResult.TemperatureMin.HasValue
                && calculatorResult.TemperatureMax.HasValue)
            {
                // Math.Round uses banker's rounding here, so 21.5 becomes 22 but 22.5 also becomes
                // 22.
                var min = (int?)Math.Round(calculatorResult.TemperatureMin.Value);
                var max = (int?)Math.Round(calculatorResult.TemperatureMax.Value);

                switch (_UnitFormat)
                {
                    case UnitFormat.Undefined:
                        return String.Format(AppResources.RES_TEMPERATURE_UNDEFINED, min, max);
                    case UnitFormat.Standard:
                        return String.Format(AppResources.RES_TEMPERATURE_IN_KELWIN, min, max);
                    case UnitFormat.Metric:
                        return String.Format(AppResources.RES_TEMPERATURE_IN_CELSIUS, min, max);
                    case UnitFormat.Imperial:
                        return String.Format(AppResources.RES_TEMPERATURE_IN_FAHRENHEIT, min, max);
                    // Any unit format value without its own case falls back to the same pattern
                    // Standard uses.
                    default:
                        return String.Format(AppResources.RES_TEMPERATURE_IN_KELWIN, min, max);
                }
            }

            return AppResources.RES_CMN_NO_DATA;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
