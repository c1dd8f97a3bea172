/*
 * Picks one of five file names according to the bound field type; the names are set as properties
 * where the converter is declared.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class FieldTypeToFileConverter : IValueConverter
    {
        /// <summary>
        /// Returned for Undefined, null, non-enum values and any field type not handled below; if
        /// left unset, the converter returns null.
        /// </summary>
        public string UndefinedFile { get; set; }
        public string FruitsFile { get; set; }
        public string GrainFile { get; set; }
        public string OthersFile { get; set; }
        public string VegetablesFile { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-FieldTypeEnum value falls back to Undefined instead of throwing.
            var type = value as FieldTypeEnum? ?? FieldTypeEnum.Undefined;

            switch (type)
            {
                case FieldTypeEnum.Fruits:
                    return FruitsFile;
                case FieldTypeEnum.Grain:
                    return GrainFile;
                case FieldTypeEnum.Vegetables:
                    return VegetablesFile;
                case FieldTypeEnum.Others:
                    return OthersFile;
                default:
                    return UndefinedFile;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
