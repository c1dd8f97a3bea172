/*
 * Maps a bound bool to one of two colors set from markup, so a view can tint an item by whether it
 * is selected; the converter works one way only.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class SelectedStatusToBackgroundColorValueConverter : IValueConverter
    {
        /// <summary>
        /// Returned only when the bound value is a boxed bool true.
        /// </summary>
        public Color SelectedColor { get; set; }
        public Color DeselectedColor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-bool value gives false here, so it falls to DeselectedColor below.
            var isSelected = value is bool && (bool)value;
            return value is bool ? (isSelected ? SelectedColor : DeselectedColor) : DeselectedColor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
