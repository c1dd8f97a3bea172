/*
 * Xamarin.Forms page bound to TutorialViewModel through MvvmCross, which shows it modally because
 * of its presentation attribute.
 */
using MvvmCross.Forms.Presenters.Attributes;
using MvvmCross.Forms.Views;
using MidaDex.Mobile.Core.ViewModels.Tutorial;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views
{
    [MvxModalPresentation]
    public partial class TutorialPage : MvxContentPage<TutorialViewModel>
    {
        public TutorialPage()
        {
            // Builds the controls declared in this page's XAML; named elements are unset until
            // this runs.
            InitializeComponent();
        }
    }
}
