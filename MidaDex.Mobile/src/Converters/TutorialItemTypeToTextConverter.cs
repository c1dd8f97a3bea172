/*
 * Maps each tutorial item type to display text supplied through five markup-set properties,
 * mirroring the image converter for the same item types.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// Конвертер типов элементов туториала в соответствующие им тексты.
    /// </summary>
    public class TutorialItemTypeToTextConverter : IValueConverter
    {
        /// <summary>
        /// Each text is returned unchanged, so an unset property yields null exactly as an unknown
        /// type does.
        /// </summary>
        public string AddFieldText { get; set; }
        public string CheckWeatherText { get; set; }
        public string CalculatorText { get; set; }
        public string PushText { get; set; }
        public string CalculationPointsText { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed TutorialItemType reaches the switch; null or another type goes straight
            // to the null return.
            if (value is TutorialItemType itemType)
                switch (itemType)
                {
                    case TutorialItemType.AddField:
                        return AddFieldText;

                    case TutorialItemType.CheckWeather:
                        return CheckWeatherText;

                    case TutorialItemType.Calculator:
                        return CalculatorText;

                    case TutorialItemType.Push:
                        return PushText;
                    case TutorialItemType.CalculationPoints:
                        return CalculationPointsText;
                }

            // Null stands for both an unlisted enum value and a missing or foreign input.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back always returns null rather than throwing, as the image converter
            // does.
            return null;
        }
    }
}
