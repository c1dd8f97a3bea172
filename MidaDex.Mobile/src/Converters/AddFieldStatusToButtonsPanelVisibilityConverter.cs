/*
 * Decides whether the buttons panel shows while a field is being placed. Only the SetLocation and
 * ConfirmLocation steps give true; every other status, null or a value that isn't an
 * AddFieldStatus gives false.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class AddFieldStatusToButtonsPanelVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AddFieldStatus fieldStatus)
            {
                if (fieldStatus == AddFieldStatus.SetLocation
                    || fieldStatus == AddFieldStatus.ConfirmLocation)
                {
                    return true;
                }
            }

            return false;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
