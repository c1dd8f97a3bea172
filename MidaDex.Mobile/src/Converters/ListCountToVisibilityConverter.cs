/*
 * Returns true when a count is zero or below, so an element bound to it shows only for an empty
 * list.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class ListCountToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-int value counts as 0 and so gives true.
            var count = value is int result ? result : 0;
            return count <= 0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
