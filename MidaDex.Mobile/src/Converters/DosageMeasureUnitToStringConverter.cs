/*
 * Returns the localized name of a dosage unit, and throws for anything it can't name instead of
 * returning a fallback.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class DosageMeasureUnitToStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is DosageMeasureUnit dosageMeasureUnit)
            {
                switch (dosageMeasureUnit)
                {
                    case DosageMeasureUnit.LiterPerHectare:
                        return AppResources.RES_DOSAGE_LITER_PER_HECTARE;
                    case DosageMeasureUnit.KiloPerHectare:
                        return AppResources.RES_DOSAGE_KILO_PER_HECTARE;
                    // A DosageMeasureUnit value other than the two handled ones throws
                    // ArgumentOutOfRangeException.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Null or any non-unit value reaches here and throws ArgumentException, so the binding
            // has to supply a unit before this runs.
            throw new ArgumentException(nameof(value));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
