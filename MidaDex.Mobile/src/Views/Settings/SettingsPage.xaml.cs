/*
 * Settings screen code-behind, which MvvmCross shows as the detail pane of a master-detail layout,
 * wrapped in a navigation page, with SettingsViewModel as its view model.
 */
using MidaDex.Mobile.Core.ViewModels.Settings;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.Settings
{
    [MvxMasterDetailPagePresentationAttribute(MasterDetailPosition.Detail, WrapInNavigationPage = true)]
    public partial class SettingsPage : MvxContentPage<SettingsViewModel>
    {
        public SettingsPage()
        {
            // Builds the controls declared in the page's XAML; without this call the page has
            // none.
            InitializeComponent();
        }
    }
}
