/*
 * Shows a dash for null and returns any other value unchanged, not turned into a string. When the
 * view writes back, the dash becomes null again.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class NullableToStringWithPlaceholderConverter : IValueConverter
    {
        private const string EmptyPlaceholder = "-";

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ?? EmptyPlaceholder;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Text "-" maps back to null; other text is converted to the target type, so "12" for
            // an int target gives 12.
            if ((string)value == EmptyPlaceholder)
            {
                return null;
            }
            else
            {
                return System.Convert.ChangeType(value, targetType);
            }
        }
    }
}
