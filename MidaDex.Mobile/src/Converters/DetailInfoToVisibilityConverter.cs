using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// A settings item shows its detail line only when it has detail info.
    /// </summary>
    public class DetailInfoToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value != null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
