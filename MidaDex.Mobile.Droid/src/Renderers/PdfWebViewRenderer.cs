/*
 * Shows a PDF from the app's assets in a WebView by loading the bundled pdf.js viewer page and
 * passing the file's asset path as its file query parameter. The asset path comes from
 * IAssetsLocalizationService for the "Content" folder and the URL-escaped file name.
 */
using Android.Content;
using MidaDex.Mobile.Controls;
using MidaDex.Mobile.Droid.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

[assembly: ExportRenderer(typeof(PdfWebView), typeof(MidaDex.Mobile.Droid.Renderers.PdfWebViewRenderer))]

namespace MidaDex.Mobile.Droid.Renderers
{
    public class PdfWebViewRenderer : WebViewRenderer
    {
        #region consts
        private const string PDF_VIEWER_URL_FORMAT = "file:///android_asset/pdfjs/web/viewer.html?file=file:///android_asset/{0}";
        #endregion

        #region fields
        private readonly IAssetsLocalizationService _AssetsLocalizationService;
        #endregion

        public PdfWebViewRenderer(Context context)
            : base(context)
        {
            _AssetsLocalizationService = MvvmCross.Mvx.Resolve<IAssetsLocalizationService>();
        }

        #region protected
        protected override void OnElementChanged(ElementChangedEventArgs<WebView> e)
        {
            base.OnElementChanged(e);

            if (!(Element is PdfWebView pdfWebView))
            {
                return;
            }

            // Lets the viewer page, loaded from a file URL, fetch the PDF from another file URL.
            Control.Settings.AllowUniversalAccessFromFileURLs = true;

            // Encode URL
            var escapedFileName = Uri.EscapeDataString(pdfWebView.Uri);
            // Escaping keeps the name valid inside the query string, for example "my doc.pdf"
            // becomes "my%20doc.pdf".
            var assetsPath = _AssetsLocalizationService.GetAssetsRelativePath("Content", escapedFileName);
            var url = String.Format(PDF_VIEWER_URL_FORMAT, assetsPath);
            Control.LoadUrl(url);
        }
        #endregion
    }
}
