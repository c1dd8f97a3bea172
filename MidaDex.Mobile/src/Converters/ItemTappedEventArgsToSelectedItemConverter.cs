/*
 * Extracts the tapped item from a list tap event's arguments. Any value that isn't an
 * ItemTappedEventArgs, including null, gives null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class ItemTappedEventArgsToSelectedItemConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var eventArgs = value as ItemTappedEventArgs;
            return eventArgs?.Item;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
