using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Presenters.Attributes;
using Xamarin.Forms.Xaml;
using MvvmCross.Forms.Views;
namespace MidaDex.Mobile.Views
{	
	[MvxContentPagePresentation(WrapInNavigationPage = false, NoHistory = true)]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldPreviewPage : MvxContentPage<FieldPreviewViewModel>
    {
		/// <summary>
		/// Code-behind only builds the XAML; MvvmCross supplies the typed view model, and the
		/// attribute keeps this page out of history.
		/// </summary>
		public FieldPreviewPage ()
		{            
            // Must run first in the constructor so named XAML elements exist before any use.
            InitializeComponent();
		}
	}
}
