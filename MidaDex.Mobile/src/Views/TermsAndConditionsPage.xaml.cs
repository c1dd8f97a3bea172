/*
 * Shows its view model as a master-detail detail page, wrapped in a navigation page and kept out
 * of back history.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentation(Position = MasterDetailPosition.Detail, NoHistory = true, WrapInNavigationPage = true)]
    public partial class TermsAndConditionsPage : MvxContentPage<TermsAndConditionsViewModel>
    {
        public TermsAndConditionsPage()
        {
            // Builds the controls declared in the paired XAML.
            InitializeComponent();
        }
    }
}
