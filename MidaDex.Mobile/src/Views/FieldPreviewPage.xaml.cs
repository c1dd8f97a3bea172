/*
 * Shifts the forecast list vertically when the page appears and on every scroll, by subscribing to
 * the scroll event on appearing and unsubscribing on disappearing.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [MvxContentPagePresentation(WrapInNavigationPage = false, NoHistory = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldPreviewPage : MvxContentPage<FieldPreviewViewModel>
    {
        public FieldPreviewPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            ContentScrollViewer.Scrolled += ContentScrollViewerOnScrolled;

            AlignForecastList();
        }

        protected override void OnDisappearing()
        {
            // Detaching here keeps each appearance to a single subscription, so the handler never
            // stacks.
            ContentScrollViewer.Scrolled -= ContentScrollViewerOnScrolled;

            base.OnDisappearing();
        }

        private void ContentScrollViewerOnScrolled(object sender, ScrolledEventArgs scrolledEventArgs)
        {
            AlignForecastList();
        }

        private void AlignForecastList()
        {
            var overflowHeight = ContentScrollViewer.ContentSize.Height - RootGrid.Height;

            // If the content fits inside the root grid, nothing is shifted and any earlier
            // translation stays as it was.
            if (overflowHeight <= 0)
            {
                return;
            }

            // Example: content 1000, grid 800, banner 50. At ScrollY 0 this gives 250, and at
            // ScrollY 200 it gives 50, which is the banner height.
            ForecastList.TranslationY = overflowHeight + AdBannerPlaceholder.Height - ContentScrollViewer.ScrollY;
        }
    }
}
