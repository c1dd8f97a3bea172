/*
 * Code-behind for a XAML page bound to PartnersViewModel, which MvvmCross shows as the detail pane
 * of a master-detail layout inside a navigation page.
 */
using MidaDex.Mobile.Core.ViewModels;
using MidaDex.Mobile.Extensions;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, WrapInNavigationPage = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PartnersPage : MvxContentPage<PartnersViewModel>
    {
        public PartnersPage()
		{
            // Builds the controls declared in this page's compiled XAML, so it must run before any
            // code touches them.
            InitializeComponent();
		}
    }
}
