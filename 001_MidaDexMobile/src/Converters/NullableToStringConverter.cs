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

            // Empty text or any non-digit character, including a minus sign or decimal point,
            // clears the value to null.
            if (string.IsNullOrWhiteSpace(stringValue) || Regex.IsMatch(stringValue, "[\\D]"))
                return null;

            var converter = TypeDescriptor.GetConverter(targetType);

            var convertedValue = converter.ConvertFrom(value);

            return convertedValue;
        }

        #endregion
    }
}
