/*
 * A view that carries only an AdMob unit id, taken from the ad data, and forwards taps to the
 * AdMob service; nothing in this class draws anything.
 */
using System.Runtime.CompilerServices;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Ads;
using Xamarin.Forms;

namespace MidaDex.Mobile.Controls
{
    public class AdMobView : View
    {
        public static readonly BindableProperty AdUnitIdProperty =
            BindableProperty.Create(nameof(AdUnitId), typeof(string), typeof(AdMobView), string.Empty);

        private readonly IAdMobService _AdMobService;

        public string AdUnitId
        {
            get => (string)GetValue(AdUnitIdProperty);
            private set => SetValue(AdUnitIdProperty, value);
        }

        public AdMobView(IAdMobService adMobService, IAdData adData)
        {
            _AdMobService = adMobService;
            // The cast requires the ad data to be an AdMobData instance; any other type throws
            // InvalidCastException.
            AdUnitId = ((AdMobData) adData).UnitId;
        }

        public void OnTapped()
        {
            _AdMobService.BannerTapped();
        }
    }
}
