/*
 * Scrollable view whose layout comes from XAML compiled at build time.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace MidaDex.Mobile.Views.FieldRecords
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CropProtectionForm : ScrollView
    {
        public CropProtectionForm()
        {
            // Builds the child elements declared in the XAML markup.
            this.InitializeComponent();
        }
}
}
