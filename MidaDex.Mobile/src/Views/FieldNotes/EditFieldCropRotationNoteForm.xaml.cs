/*
 * Code-behind for a Grid whose layout is declared in XAML and compiled ahead of time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldCropRotationNoteForm : Grid
    {
        public EditFieldCropRotationNoteForm()
        {
            // Builds the XAML-declared children; named elements stay null until this call runs.
            InitializeComponent();
        }
    }
}
