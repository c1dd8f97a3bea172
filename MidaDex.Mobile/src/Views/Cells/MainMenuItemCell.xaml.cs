using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MainMenuItemCell : ViewCell
    {
        public MainMenuItemCell()
        {
            // One side menu row: the entry's icon and title, both from the whole MainMenuEntry.
            InitializeComponent();
        }
    }
}
