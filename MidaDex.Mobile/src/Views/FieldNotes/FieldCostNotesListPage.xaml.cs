/*
 * Code-behind for a XAML page that MvvmCross presents as one tab of a tabbed page, with a fixed
 * tab icon.
 */
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [MvxTabbedPagePresentation(TabbedPosition.Tab, Icon = "ic_crop_cost.png")]
    public partial class FieldCostNotesListPage
    {
        public FieldCostNotesListPage()
        {
            // Builds the XAML-declared elements; anything in XAML is null until this runs.
            InitializeComponent();
        }
    }
}
