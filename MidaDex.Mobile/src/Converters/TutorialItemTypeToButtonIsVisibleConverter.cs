/*
 * Decides whether a tutorial item's close buttons are shown by comparing its type with one
 * configured type.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// Конвертирует тип заметки в видимость кнопок, закрывающих эти заметки.
    /// </summary>
    public class TutorialItemTypeToButtonIsVisibleConverter : IValueConverter
    {
        /// <summary>
        /// Until set from markup this holds the enum's default value.
        /// </summary>
        public TutorialItemType TypeWithVisibleCloseButtons { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A non-TutorialItemType value, including null, gives false, so buttons stay hidden.
            return value is TutorialItemType itemType && itemType == TypeWithVisibleCloseButtons;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return null;
        }
    }
}
