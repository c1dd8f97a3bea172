/*
 * Code-behind for a GDPRViewModel-bound page that MvvmCross shows in the detail pane, wrapped in a
 * navigation page and kept out of history.
 */
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;

namespace MidaDex.Mobile.Views
{
    [MvxMasterDetailPagePresentationAttribute(MasterDetailPosition.Detail, WrapInNavigationPage = true, NoHistory = true)]
    public partial class GDPRPage : MvxContentPage<GDPRViewModel>
    {
        public GDPRPage()
        {
            InitializeComponent();
        }
    }
}
