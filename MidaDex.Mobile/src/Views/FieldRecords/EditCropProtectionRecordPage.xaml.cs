/*
 * Xamarin.Forms page code-behind whose compiled XAML is bound through MvvmCross to
 * EditCropProtectionRecordViewModel.
 */
using MidaDex.Mobile.Core.ViewModels.FieldRecords;
using MidaDex.Mobile.Extensions;
using MvvmCross.Forms.Views;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldRecords
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EditCropProtectionRecordPage : MvxContentPage<EditCropProtectionRecordViewModel>
    {
        /// <summary>
        /// InitializeComponent builds the controls declared in the page's XAML; without it the page
        /// stays empty.
        /// </summary>
        public EditCropProtectionRecordPage() => InitializeComponent();
    }
}
