/*
 * Presents FieldNotesListViewModel as a tab with a note icon, and its XAML is compiled at build
 * time.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [MvxTabbedPagePresentation(TabbedPosition.Tab, Icon = "ic_crop_note.png")]
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FieldNotesListPage :MvxContentPage<FieldNotesListViewModel>
	{
		public FieldNotesListPage ()
		{
			// Builds the controls declared in XAML, which are null until this call runs.
			InitializeComponent ();
		}
	}
}
