/*
 * MvvmCross page typed to EditFieldViewModel, with its layout declared in XAML.
 */
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Views;

namespace MidaDex.Mobile.Views
{
    public partial class EditFieldPage : MvxContentPage<EditFieldViewModel>
    {
        public EditFieldPage()
        {
            // Builds the XAML controls; must run before any are used.
            InitializeComponent();
        }
    }
}
