/*
 * Presents the field notes screen as MvvmCross's root tabbed page for FieldNotesMainViewModel,
 * using the custom tab layout named NoteTabLayout.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Attributes;
using MidaDex.Mobile.Converters;
using MidaDex.Mobile.Core.ViewModels;
using MidaDex.Mobile.Core.ViewModels.FieldNotes;
using Xamarin.Forms;

namespace MidaDex.Mobile.Views.FieldNotes
{
    [MvxTabbedPagePresentation(TabbedPosition.Root)]
    [CustomTabLayout("NoteTabLayout", 120, CustomBackgroundHex = "#00000000")]
    public partial class FieldNotesMainPage : MvxTabbedPage<FieldNotesMainViewModel>
    {
        public FieldNotesMainPage()
        {
            // Loads the page's XAML markup, which must happen before anything defined in that
            // markup is used.
            InitializeComponent();
        }
    }
}
