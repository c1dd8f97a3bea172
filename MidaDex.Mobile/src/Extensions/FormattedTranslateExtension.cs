/*
 * Translates the Text key the way TranslateExtension does. When StringFormat is set, the
 * translation is inserted into it as argument {0}.
 */
using System;
using System.Resources;
using Xamarin.Forms;

namespace MidaDex.Mobile.Extensions
{
    [ContentProperty("Text")]
    public class FormattedTranslateExtension : TranslateExtension
    {
        public String StringFormat { get; set; }

        public override object ProvideValue(System.IServiceProvider serviceProvider)
        {
            if (String.IsNullOrWhiteSpace(StringFormat))
                return base.ProvideValue(serviceProvider);

            // For example, StringFormat "{0}:" with a translation of "Dose" gives "Dose:".
            return string.Format(StringFormat, base.ProvideValue(serviceProvider));
        }
    }
}
