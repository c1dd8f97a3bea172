/*
 * Inverts a bound bool. A null or non-bool value gives false rather than true, so the target ends
 * up off when the source is missing.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class BoolToNegationConverter : IValueConverter
    {
        public object Convert(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is bool boolValue)
            {
                return !boolValue;
            }

            return false;
        }

        public object ConvertBack(Object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
