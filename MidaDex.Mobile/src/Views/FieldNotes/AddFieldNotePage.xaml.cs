/*
 * Code-behind for a MvvmCross content page typed to AddFieldNoteViewModel; its XAML holds the
 * layout and bindings.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MidaDex.Mobile.Extensions;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFieldNotePage : MvxContentPage<AddFieldNoteViewModel>
    {
        public AddFieldNotePage()
        {
            // Builds the page's controls from its compiled XAML.
            InitializeComponent();
        }
    }
}
