/*
 * Extracts the newly selected item from a list selection event's arguments. It returns null when
 * the value isn't a SelectedItemChangedEventArgs or nothing is selected.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class ItemSelectedEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var eventArgs = value as SelectedItemChangedEventArgs;
            return eventArgs?.SelectedItem;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
