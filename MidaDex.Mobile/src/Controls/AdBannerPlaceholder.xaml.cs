/*
 * Shows one ad banner, chosen by the type of the bound ad data, and rebuilds it whenever the ad
 * data or the placeholder config changes. Both bindable properties call the same handler. That
 * handler does nothing until both values are non-null. It then clears the grid and either hides
 * the control or adds an AdMob or AdEdge banner built with the matching service from the config.
 * The constructor fills the config from the MvvmCross container, so binding AdData is normally
 * enough to show a banner.
 */
using System;
using MidaDex.Mobile.Core.Model;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Services.Ads;
using MvvmCross;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AdBannerPlaceholder : ContentView
    {
        /// <summary>
        /// Read only when an AdEdge banner is created, so changing these later does not resize a
        /// banner already shown, and AdMob banners ignore them.
        /// </summary>
        public bool HasFixedHeight { get; set; } = true;
        public double FixedHeight { get; set; } = 50;

        public static readonly BindableProperty AdDataProperty =
            BindableProperty.Create(nameof(AdData), typeof(MidaDex.Mobile.Core.Model.IAdData),
                typeof(AdBannerPlaceholder), propertyChanged: AdDataPropertyChanged);

        private static void AdDataPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((AdBannerPlaceholder) bindable).AdChangedHandler();
        }

        public MidaDex.Mobile.Core.Model.IAdData AdData
        {
            get => (MidaDex.Mobile.Core.Model.IAdData)GetValue(AdDataProperty);
            set => SetValue(AdDataProperty, value);
        }


        public static readonly BindableProperty AdPlaceholderConfigProperty =
            BindableProperty.Create(nameof(AdPlaceholderConfig), typeof(IAdPlaceholderConfig),
                typeof(AdBannerPlaceholder), propertyChanged: AdPlaceholderConfigPropertyChanged);

        private static void AdPlaceholderConfigPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            ((AdBannerPlaceholder)bindable).AdChangedHandler();
        }

        public IAdPlaceholderConfig AdPlaceholderConfig
        {
            get => (IAdPlaceholderConfig)GetValue(AdPlaceholderConfigProperty);
            set => SetValue(AdPlaceholderConfigProperty, value);
        }

        public AdBannerPlaceholder()
        {
            InitializeComponent();

            // This assignment fires the config change handler, which returns early here because
            // AdData is still null.
            AdPlaceholderConfig = Mvx.Resolve<IAdPlaceholderConfig>();
        }

        private void AdChangedHandler()
        {
            // Returning before the clear leaves any earlier banner in place when either value
            // becomes null.
            if (AdData == null || AdPlaceholderConfig == null)
            {
                return;
            }

            // Cleared before the switch, so NoAd and Undefined hide the control with no banner
            // left inside.
            PlaceholderGrid.Children.Clear();

            switch (AdData.AdType)
            {
                case AdType.NoAd:
                case AdType.Undefined:
                    IsVisible = false;
                    break;
                case AdType.AdMob:
                    IsVisible = true;
                    PlaceholderGrid.Children.Add(new AdMobView(AdPlaceholderConfig.AdMobService, AdData));
                    break;
                case AdType.AdEdge:
                    IsVisible = true;
                    PlaceholderGrid.Children.Add(CreateEdgeBanner(AdPlaceholderConfig.AdEdgeService, AdData));
                    break;
                default:
                    // Reached for any AdType value without a case here, including numeric values
                    // not named by the enum.
                    throw new ArgumentOutOfRangeException();
            }
        }

        private View CreateEdgeBanner(IAdEdgeService adEdgeService, IAdData adData)
        {
            var bannerView = new AdEdgeBannerView(adEdgeService, adData);
            if (HasFixedHeight)
            {
                bannerView.HeightRequest = FixedHeight;
            }
            return bannerView;
        }
    }
}
