/*
 * Code-behind for a MvvmCross content page typed to AddFieldCostNoteViewModel; the layout and
 * bindings live in its compiled XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MidaDex.Mobile.Extensions;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFieldCostNotePage : MvxContentPage<AddFieldCostNoteViewModel>
    {
        public AddFieldCostNotePage()
        {
            // Loads the XAML-declared controls before anything uses them.
            InitializeComponent();
        }
    }
}
