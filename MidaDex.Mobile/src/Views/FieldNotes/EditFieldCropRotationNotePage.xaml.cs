/*
 * Xamarin.Forms page whose layout comes from build-compiled XAML, typed by MvvmCross to
 * EditFieldCropRotationNoteViewModel.
 */
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;
using Xamarin.Forms;
using MidaDex.Mobile.Controls;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldCropRotationNotePage : MvxContentPage<EditFieldCropRotationNoteViewModel>
    {
        public EditFieldCropRotationNotePage()
        {
            // Builds the XAML-defined controls, which are null before this call.
            InitializeComponent();
        }
    }
}
