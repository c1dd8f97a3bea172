/*
 * Code-behind for a MvvmCross content page typed to AddFieldCropRotationNoteViewModel, with its
 * layout and bindings declared in compiled XAML.
 */
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using MidaDex.Mobile.Extensions;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFieldCropRotationNotePage : MvxContentPage<AddFieldCropRotationNoteViewModel>
    {
        public AddFieldCropRotationNotePage()
        {
            // Creates the controls from the XAML; the constructor sets up nothing else.
            InitializeComponent();
        }
    }
}
