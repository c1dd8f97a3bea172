using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// Bottom buttons are visible only when no field is being added (ReadyToAdd);
    /// any other status or a non-status value hides them.
    /// </summary>
    public class AddFieldStatusToBottomButtonsVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is AddFieldStatus fieldStatus)
            {
                if (fieldStatus == AddFieldStatus.ReadyToAdd)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// One-way only; returns null instead of throwing.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
