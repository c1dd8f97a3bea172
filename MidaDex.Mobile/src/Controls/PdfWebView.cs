using Xamarin.Forms;

namespace MidaDex.Mobile.Controls
{
    /// <summary>
    /// A web view showing a PDF from the app's content assets; the platform renderer loads
    /// <see cref="Uri"/> (a file name such as "agro_gdpr_consent.pdf") into a PDF viewer.
    /// </summary>
    public class PdfWebView : WebView
    {
        public static readonly BindableProperty UriProperty =
            BindableProperty.Create(nameof(Uri), typeof(string), typeof(PdfWebView), default(string));

        public string Uri
        {
            get => (string)GetValue(UriProperty);
            set => SetValue(UriProperty, value);
        }
    }
}
