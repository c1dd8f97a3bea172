/*
 * Shows the crop rotation notes list view model as a tab with its own icon, with the layout
 * defined in the paired XAML.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [MvxTabbedPagePresentation(Position = TabbedPosition.Tab, Icon = "ic_crop_rotation.png")]
    public partial class FieldCropRotationNotesListPage : MvxContentPage<FieldCropRotationNotesListViewModel>
    {
        public FieldCropRotationNotesListPage()
        {
            // Builds the controls declared in the XAML; without this call the page has no content.
            InitializeComponent();
        }
    }
}
