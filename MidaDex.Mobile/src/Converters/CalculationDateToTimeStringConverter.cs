/*
 * Formats a calculation time with the short time pattern. It falls back to the shared no-data text
 * when the value isn't a DateTime.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class CalculationDateToTimeStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DateTime calculationDate)
            {
                // The "t" pattern follows the thread's current culture, not the culture argument
                // passed to the converter.
                return calculationDate.ToString("t");
            }

            return AppResources.RES_CMN_NO_DATA;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
