/*
 * Defines a list cell whose content is built entirely from its compiled XAML markup.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using CarouselView.FormsPlugin.Abstractions;

namespace MidaDex.Mobile.Views.Cells
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CropProtectionRecordCell : ViewCell
    {
		public CropProtectionRecordCell ()
		{
			// Loads the layout declared in XAML; without this call the cell shows nothing.
			InitializeComponent ();
		}
	}
}
