/*
 * Chooses the DataTemplate for each field record in the summary list: records whose type is crop
 * protection get the template assigned to CropProtectionTemplate.
 */
using MidaDex.Mobile.Core.Model.Records;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.TemplateSelectors
{
    public class FieldRecordsSummaryTemplateSelector : DataTemplateSelector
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
                        // Any other record type throws, so adding a FieldRecordType needs a
                        // matching case and template property.
                        throw new System.ArgumentOutOfRangeException();
                }
            }

            // Items not implementing IFieldRecord also throw.
            throw new System.Exception();
        }
    }
}
