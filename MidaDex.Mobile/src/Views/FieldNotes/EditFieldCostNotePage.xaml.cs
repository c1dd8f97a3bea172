/*
 * Code-behind for an MvvmCross Forms page typed to EditFieldCostNoteViewModel, with its XAML
 * compiled at build time.
 */
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldCostNotePage : MvxContentPage<EditFieldCostNoteViewModel>
    {
        public EditFieldCostNotePage()
        {
            // Builds the controls declared in the page's XAML, which must exist before any
            // bindings apply.
            InitializeComponent();
        }
    }
}
