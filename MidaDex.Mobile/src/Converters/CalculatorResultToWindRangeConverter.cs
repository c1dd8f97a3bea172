/*
 * Formats a calculator result's wind speed range as "min - max". It shows the no-data text when
 * either bound is missing or the value isn't a CalculatorResult.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class CalculatorResultToWindRangeConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CalculatorResult calculatorResult
                && calculatorResult?.WindSpeedMin != null
                && calculatorResult?.WindSpeedMax != null)
            {
                var min = calculatorResult.WindSpeedMin.Value;
                var max = calculatorResult.WindSpeedMax.Value;
                // Values are interpolated as they are, with no rounding or unit, so min 2 and max
                // 5.5 give "2 - 5.5", with the decimal separator of the current culture.
                return $"{min} - {max}";
            }
            else
            {
                return AppResources.RES_CMN_NO_DATA;
            }            
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
