/*
 * A Xamarin.Forms page whose view model, typed as FieldRecordsViewModel, comes through MvvmCross;
 * its XAML is compiled at build time.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldRecords;

namespace MidaDex.Mobile.Views.FieldRecords
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldRecordsPage : MvxContentPage<FieldRecordsViewModel>
    {
        public FieldRecordsPage()
        {
            // Builds the controls declared in the page's XAML; named controls stay null until this
            // runs.
            InitializeComponent();
        }
    }
}
