/*
 * Xamarin.Forms page code-behind, typed through MvvmCross to LogsViewModel, with its XAML compiled
 * at build time.
 */
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LogsPage : MvxContentPage<LogsViewModel>
    {
        public LogsPage()
        {
            // Builds the controls declared in the page's XAML, so none exist before this call.
            InitializeComponent();
        }
    }
}
