/*
 * Displays an AdEdge banner whose two image sources are set once in the constructor from the
 * service's image URL and viewed URL for the given ad data. The service and ad data are kept so
 * that a tap is reported back to the service with the same ad.
 */
using System;
using System.Runtime.CompilerServices;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Services.Ads;
using FFImageLoading.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdEdgeBannerView : ContentView
    {
        private readonly IAdEdgeService _EdgeService;
        private readonly IAdData _AdData;

        public AdEdgeBannerView(IAdEdgeService edgeService, IAdData adData)
        {
            InitializeComponent();

            _EdgeService = edgeService;
            _AdData = adData;

            BannerImage.Source = edgeService.GetImageUrl(adData);
            ViewedConfirmationImage.Source = edgeService.GetViewedUrl(adData);
        }

        private void BannerTapped(object sender, EventArgs e)
        {
            _EdgeService.BannerTapped(_AdData);
        }
    }
}
