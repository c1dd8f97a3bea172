/*
 * Code-behind for a compiled-XAML page whose view model is a SubscriptionViewModel through
 * MvvmCross; it just loads its markup.
 */
using Xamarin.Forms.Xaml;
using MidaDex.Mobile.Core.ViewModels;
using MvvmCross.Forms.Views;

namespace MidaDex.Mobile.Views.Settings
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubscriptionPage : MvxContentPage<SubscriptionViewModel>
    {
        public SubscriptionPage()
        {
            // Builds the controls declared in the XAML.
            InitializeComponent();
        }
    }
}
