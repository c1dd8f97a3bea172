/*
 * Maps each tutorial item type to an image path configured in markup through five properties, one
 * per listed type; conversion runs one way.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    /// <summary>
    /// Конвертер типов элементов туториала в соответствующие им пути к изображениям.
    /// </summary>
    public class TutorialItemTypeToImageConverter : IValueConverter
    {
        /// <summary>
        /// Each path is returned unchanged, so an unset property yields null just like an unknown
        /// type does.
        /// </summary>
        public string AddFieldImagePath { get; set; }
        public string CheckWeatherImagePath { get; set; }
        public string CalculatorImagePath { get; set; }
        public string PushImagePath { get; set; }
        public string CalculationPointsImagePath { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Only a boxed TutorialItemType enters the switch; null and values of other types skip
            // it and fall through to the null return.
            if (value is TutorialItemType itemType)
                switch (itemType)
                {
                    case TutorialItemType.AddField:
                        return AddFieldImagePath;

                    case TutorialItemType.CheckWeather:
                        return CheckWeatherImagePath;

                    case TutorialItemType.Calculator:
                        return CalculatorImagePath;

                    case TutorialItemType.Push:
                        return PushImagePath;

                    case TutorialItemType.CalculationPoints:
                        return CalculationPointsImagePath;
                }

            // Null results for unlisted or non-enum values leave the image empty instead of
            // throwing.
            return null;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Converting back is not meaningful for display paths and always returns null.
            return null;
        }
    }
}
