/*
 * Turns a calculator result's humidity range into display text such as "40 - 70%". It shows the
 * no-data text when either bound is missing or the value isn't a CalculatorResult.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class CalculatorResultHumidityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CalculatorResult calculatorResult
                && calculatorResult?.HumidityMin != null
                && calculatorResult?.HumidityMax != null)
            {
                // Both bounds are formatted with the "D" specifier and joined by a spaced dash;
                // the percent sign is added once, after the maximum.
                var result = String.Format("{0:D} - {1:D}", calculatorResult.HumidityMin, calculatorResult.HumidityMax);
                return $"{result}%";
            }
            else
            {
                return AppResources.RES_CMN_NO_DATA;
            }     
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
