/*
 * Renders the shared AdMobView element as a native banner AdView. The view is built once, when an
 * element first attaches, and it requests an ad straight away; later AdUnitId changes on the
 * element are copied onto the existing view.
 */
using Android.Content;
using Android.Gms.Ads;
using Android.Widget;
using System.ComponentModel;
using Xamarin.Forms.Platform.Android;

[assembly: Xamarin.Forms.ExportRenderer(typeof(MidaDex.Mobile.Controls.AdMobView), typeof(MidaDex.Mobile.Droid.Renderers.AdMobViewRenderer))]

namespace MidaDex.Mobile.Droid.Renderers
{
    public class AdMobViewRenderer : ViewRenderer<MidaDex.Mobile.Controls.AdMobView, AdView>
    {
        public AdMobViewRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<MidaDex.Mobile.Controls.AdMobView> e)
        {
            base.OnElementChanged(e);

            // Checking Control means that attaching a new element keeps the existing AdView
            // instead of building and loading a second one.
            if(e.NewElement != null && Control == null)
            {
                SetNativeControl(CreateAdView());
            }
        }

        protected override void OnElementPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);

            if (e.PropertyName == "AdUnitId")
            {
                Control.AdUnitId = Element.AdUnitId;
            }
        }

        private AdView CreateAdView()
        {
            var adView = new AdView(Context);
            adView.AdSize = AdSize.Banner;
            adView.AdUnitId = Element.AdUnitId;
            adView.LayoutParameters = new LinearLayout.LayoutParams(LayoutParams.MatchParent, LayoutParams.MatchParent);

            var adRequest = new AdRequest.Builder().Build();
            adView.LoadAd(adRequest);
            // The element's OnTapped fills the first constructor slot, so it runs when the ad is
            // opened. Loaded, failed and left-application events get no delegate and only reach
            // the base handlers.
            adView.AdListener = new AdMobViewListener(Element.OnTapped);

            return adView;
        }
    }
}
