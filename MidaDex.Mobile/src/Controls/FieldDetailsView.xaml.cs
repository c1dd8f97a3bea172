/*
 * Code-behind for a Frame whose content is defined in compiled XAML.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Controls
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldDetailsView : Frame
    {
		public FieldDetailsView()
		{
			// Builds the XAML-declared children, which do not exist before this call.
			InitializeComponent();
		}
	}
}
