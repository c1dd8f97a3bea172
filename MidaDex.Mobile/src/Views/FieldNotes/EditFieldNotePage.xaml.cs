/*
 * Xamarin.Forms page whose MvvmCross view model is EditFieldNoteViewModel; its layout is compiled
 * from XAML.
 */
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldNotePage : MvxContentPage<EditFieldNoteViewModel>
    {
        public EditFieldNotePage()
        {
            // Creates the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
