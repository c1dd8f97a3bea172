/*
 * Shows the confirm button only at the ConfirmLocation step of adding a field. Any other status,
 * null or a value that isn't an AddFieldStatus gives false.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class AddFieldStatusToConfirmButtonVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AddFieldStatus fieldStatus && fieldStatus == AddFieldStatus.ConfirmLocation)
            {
                return true;
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
