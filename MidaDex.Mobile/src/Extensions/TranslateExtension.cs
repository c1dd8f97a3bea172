/*
 * Markup extension that translates its Text key through AppResources using the app's resource
 * culture. A missing key shows as itself and an empty key as an empty string.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Extensions
{
    [ContentProperty("Text")]
    public class TranslateExtension : IMarkupExtension
    {
        public String Text { get; set; }

        public virtual object ProvideValue(IServiceProvider serviceProvider)
        {
            return AppResources.ResourceManager.GetTranslation(Text, AppResources.Culture);
        }
    }
}
