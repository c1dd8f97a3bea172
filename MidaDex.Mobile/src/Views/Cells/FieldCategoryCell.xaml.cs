using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldCategoryCell : ViewCell
    {
        public FieldCategoryCell()
        {
            // One field category of the horizontal picker. The list is rotated by 270 degrees,
            // so the content is turned back by 90.
            InitializeComponent();
        }
    }
}
