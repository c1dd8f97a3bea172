/*
 * MvvmCross Forms page typed to FieldsRecordsExportViewModel; the code-behind only loads its XAML
 * layout.
 */
using MidaDex.Mobile.Core.ViewModels.FieldRecords;

using MvvmCross.Forms.Views;

namespace MidaDex.Mobile.Views.FieldRecords
{
    public partial class FieldsRecordsExportPage : MvxContentPage<FieldsRecordsExportViewModel>
    {
        public FieldsRecordsExportPage()
        {
            // Builds the controls declared in the paired XAML file; without this call the page
            // shows nothing.
            InitializeComponent();
        }
    }
}
