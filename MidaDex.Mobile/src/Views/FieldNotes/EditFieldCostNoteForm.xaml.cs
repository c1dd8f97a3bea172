/*
 * Code-behind for a Grid whose layout is declared in XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldNotes {
  public partial class EditFieldCostNoteForm : Grid {
    public EditFieldCostNoteForm() {
      // Builds the XAML-declared children; without it the grid stays empty.
      InitializeComponent();
    }
  }
}
