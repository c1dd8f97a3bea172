/*
 * MvvmCross Forms page bound to AddFieldViewModel, with its XAML compiled at build time.
 */
using MvvmCross.Forms.Views;

using MidaDex.Mobile.Core.ViewModels;

using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AddFieldPage : MvxContentPage<AddFieldViewModel>
    {
        public AddFieldPage()
        {
            // Creates the controls declared in the XAML, which must happen before any of them is
            // used.
            InitializeComponent();
        }
    }
}
