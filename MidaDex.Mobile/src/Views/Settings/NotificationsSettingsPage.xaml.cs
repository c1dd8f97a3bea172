/*
 * Code-behind for an MvvmCross Xamarin.Forms page whose view model type is
 * NotificationsSettingsViewModel.
 */
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.Settings
{
    public partial class NotificationsSettingsPage : MvxContentPage<NotificationsSettingsViewModel>
    {
        public NotificationsSettingsPage()
        {
            // Builds the controls declared in the page's XAML; named elements stay unset until
            // this runs.
            InitializeComponent();
        }
    }
}
