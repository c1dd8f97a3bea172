/*
 * Code-behind for an MvvmCross Xamarin.Forms page typed to AddCropProtectionRecordViewModel, with
 * its XAML compiled at build time.
 */
using MvvmCross.Forms.Views;

using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldRecords;

namespace MidaDex.Mobile.Views.FieldRecords
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddCropProtectionRecordPage : MvxContentPage<AddCropProtectionRecordViewModel>
    {
        public AddCropProtectionRecordPage()
        {
            // Creates the controls declared in the page's XAML; named elements stay unset until
            // this runs.
            InitializeComponent();
        }
    }
}
