/*
 * Gives the localized name of a field type. Null and anything that isn't a FieldTypeEnum are
 * treated as Undefined.
 */
using System;
using System.Globalization;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Localization;
using Xamarin.Forms;

namespace MidaDex.Mobile.Converters
{
    public class FieldTypeToFieldTypeNameConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The as cast to a nullable enum gives null for a non-enum value, and ?? turns that
            // into Undefined, so the switch always receives a value.
            var type = value as FieldTypeEnum? ?? FieldTypeEnum.Undefined;

            switch (type)
            {
                case FieldTypeEnum.Fruits:
                    return AppResources.RES_FIELD_TYPE_FRUITS;
                case FieldTypeEnum.Grain:
                    return AppResources.RES_FIELD_TYPE_GRAIN;
                case FieldTypeEnum.Vegetables:
                    return AppResources.RES_FIELD_TYPE_VEGETABLES;
                case FieldTypeEnum.Others:
                    return AppResources.RES_FIELD_TYPE_OTHER;
                // Undefined and any enum value without its own case share the undefined-type text.
                default:
                    return AppResources.RES_FIELD_TYPE_UNDEFINED;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
