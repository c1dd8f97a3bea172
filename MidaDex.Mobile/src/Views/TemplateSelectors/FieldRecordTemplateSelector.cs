/*
 * Chooses the Xamarin.Forms DataTemplate for each field record in a templated list, returning
 * whatever template is assigned to CropProtectionTemplate when the record's type is crop
 * protection.
 */
using MidaDex.Mobile.Core.Model.Records;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.TemplateSelectors
{
    public class FieldRecordTemplateSelector : DataTemplateSelector
    {
        public DataTemplate CropProtectionTemplate { get; set; }

        protected override DataTemplate OnSelectTemplate(object item, BindableObject container)
        {
            if (item is IFieldRecord record)
            {
                switch (record.Type)
                {
                    case FieldRecordType.CropProtection:
                        return CropProtectionTemplate;
                    default:
                        // Any other FieldRecordType throws, so a new record type needs its own
                        // case and template property here.
                        throw new System.ArgumentOutOfRangeException();
                }
            }

            throw new System.Exception();
        }
    }
}
