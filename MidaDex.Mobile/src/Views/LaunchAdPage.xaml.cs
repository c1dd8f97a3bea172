/*
 * Shows a launch ad as a detail page kept out of navigation history; it starts the ad
 * placeholder's timer on appearing and decides hardware back presses from that placeholder's
 * button and timer state.
 */
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, NoHistory = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LaunchAdPage : MvxContentPage<LaunchAdViewModel>
    {
        public LaunchAdPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            AdPlaceholder.StartTimer();
        }

        protected override bool OnBackButtonPressed()
        {
            // With the button active, back runs the close command and is consumed even if the
            // command is null.
            if (!AdPlaceholder.IsButtonInactive())
            {
                ViewModel.CloseCommand?.Execute(null);
                return true;
            }

            // Button inactive with the timer stopped: restart the timer rather than leave.
            if (!AdPlaceholder.IsTimerRunning())
            {
                AdPlaceholder.StartTimer();
                return true;
            }

            // Default back handling applies only while the button is inactive and the timer is
            // running.
            return base.OnBackButtonPressed();
        }
    }
}
