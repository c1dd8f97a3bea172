/*
 * Shows FieldsViewModel as the detail pane of a master-detail layout, wrapped in a navigation page
 * and presented with NoHistory set.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels;

namespace MidaDex.Mobile.Views
{
	[MvxMasterDetailPagePresentation(MasterDetailPosition.Detail, WrapInNavigationPage = true, NoHistory = true)]
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class FieldsPage : MvxContentPage<FieldsViewModel>
	{
		public FieldsPage()
		{
			// Builds the controls from the page's XAML, which is compiled at build time.
			InitializeComponent();
		}
	}
}
