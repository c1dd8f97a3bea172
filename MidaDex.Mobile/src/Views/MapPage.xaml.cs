/*
 * Shows the map screen bound to MapViewModel with the navigation bar and back button hidden. While
 * the page is visible, Android's soft-keyboard mode is switched to Pan, and the app-wide mode
 * saved at construction is put back when the page disappears. Map taps and the hardware back
 * button are handed to the view model.
 */
using MidaDex.Mobile.Controls.ExtMap;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using WindowSoftInputModeAdjust = Xamarin.Forms.PlatformConfiguration.AndroidSpecific.WindowSoftInputModeAdjust;

namespace MidaDex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MapPage : MvxContentPage<MapViewModel>
    {
        /// <summary>
        /// The app-wide Android keyboard adjust mode, read once in the constructor so that
        /// OnDisappearing can restore it.
        /// </summary>
        private readonly WindowSoftInputModeAdjust _GlobalSoftInputMode;

        public MapPage()
        {
            InitializeComponent();

            NavigationPage.SetHasNavigationBar(this, false);
            NavigationPage.SetHasBackButton(this, false);

            _GlobalSoftInputMode =
                Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.GetWindowSoftInputModeAdjust(
                    Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>());
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            // Pan shifts the window instead of resizing it when the keyboard opens.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
                Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), WindowSoftInputModeAdjust.Pan);
        }

        protected override void OnDisappearing()
        {
            // Undoes the Pan set in OnAppearing by restoring the mode saved in the constructor.
            Xamarin.Forms.PlatformConfiguration.AndroidSpecific.Application.UseWindowSoftInputModeAdjust(
                Application.Current.On<Xamarin.Forms.PlatformConfiguration.Android>(), _GlobalSoftInputMode);

            base.OnDisappearing();
        }

        private void ExtMap_OnTapped(object sender, MapTapEventArgs e)
        {
            ViewModel.MapTappedHandler(e);
        }

        protected override bool OnBackButtonPressed()
        {
            ViewModel.TryClose();

            // Returning true marks the back press as handled, so the platform does not pop the
            // page itself and closing is left to TryClose.
            return true;
        }
    }
}
