using System;
using System.ComponentModel;
using System.Globalization;
using System.Text.RegularExpressions;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// Shows null as an empty string and turns edited text back into the bound type.
    /// </summary>
    public class NullableToStringConverter : IValueConverter
    {
        #region IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value ?? string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var stringValue = (string)value;
            var type = Nullable.GetUnderlyingType(targetType) ?? targetType;
            var fraction = type == typeof(int) || type == typeof(long) ? string.Empty : $"({Regex.Escape(culture.NumberFormat.NumberDecimalSeparator)}\\d*)?";

            // Empty text or anything but digits (with a decimal part where the type holds one),
            // including a minus sign, clears the value to null.
            if (string.IsNullOrWhiteSpace(stringValue) || !Regex.IsMatch(stringValue, $"^\\d+{fraction}$"))
                return null;

            var converter = TypeDescriptor.GetConverter(targetType);

            return converter.ConvertFrom(null, culture, value);
        }

        #endregion
    }
}
