/*
 * Appends the localized name of the record's dosage unit to its dose, separated by a space, so a
 * dose of 2 in liters per hectare reads "2" followed by the liter-per-hectare text.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class CropProtectionToDosageWithMeasureUnitConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is CropProtectionRecord cropProtectionRecord)
            {
                switch (cropProtectionRecord.DosageMeasureUnit)
                {
                    case DosageMeasureUnit.LiterPerHectare:
                        return $"{cropProtectionRecord.Dose} {AppResources.RES_DOSAGE_LITER_PER_HECTARE}";
                    case DosageMeasureUnit.KiloPerHectare:
                        return $"{cropProtectionRecord.Dose} {AppResources.RES_DOSAGE_KILO_PER_HECTARE}";
                    // Any unit other than the two per-hectare ones throws, so a new
                    // DosageMeasureUnit value needs its own case here.
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // Null or a non-record value gives an empty string instead of throwing.
            return String.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
