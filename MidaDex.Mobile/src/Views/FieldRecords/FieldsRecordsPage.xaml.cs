/*
 * Xamarin.Forms page for FieldsRecordsViewModel, which MvvmCross presents as the detail pane of a
 * master-detail layout, wrapped in a navigation page.
 */
using Xamarin.Forms;
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels;

namespace MidaDex.Mobile.Views.FieldRecords
{
    [MvxMasterDetailPagePresentationAttribute(MasterDetailPosition.Detail, WrapInNavigationPage = true)]
    public partial class FieldsRecordsPage : MvxContentPage<FieldsRecordsViewModel>
    {
        public FieldsRecordsPage()
        {
            // Builds the page's controls from its paired XAML markup.
            InitializeComponent();
        }
    }
}
