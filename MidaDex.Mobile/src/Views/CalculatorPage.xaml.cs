/*
 * MvvmCross page for CalculatorViewModel, with its XAML compiled at build time.
 */
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CalculatorPage : MvxContentPage<CalculatorViewModel>
    {
        public CalculatorPage()
        {
            // Creates the controls declared in the page's XAML.
            InitializeComponent();
        }
    }
}
