/*
 * Constructs this page and builds its XAML-defined UI through InitializeComponent.
 */
namespace MidaDex.Mobile.Views
{
    public partial class NotificationsHistoryPage
    {
        public NotificationsHistoryPage()
        {
            InitializeComponent();
        }
    }
}
