/*
 * Code-behind for a Grid whose child layout is defined in XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditFieldNoteForm : Grid
    {
        public EditFieldNoteForm()
        {
            // Builds the XAML-declared children; named elements stay unset until this runs.
            InitializeComponent();
        }
    }
}
