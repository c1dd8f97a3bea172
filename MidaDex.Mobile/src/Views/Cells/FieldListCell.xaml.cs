/*
 * Code-behind for a build-compiled XAML view based on AbsoluteLayout; it only loads its markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldListCell : AbsoluteLayout
    {
        public FieldListCell()
        {
            // Creates the children declared in the XAML, so they are absent before this call.
            InitializeComponent();
        }
    }
}
