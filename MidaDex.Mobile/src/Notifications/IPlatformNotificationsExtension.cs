using System.Threading.Tasks;

namespace MidaDex.Mobile.Notifications
{
    /// <summary>
    /// Platform dialogs that Forms does not offer.
    /// </summary>
    public interface IPlatformNotificationsExtension
    {
        /// <summary>
        /// Shows a dialog with three buttons and returns the pressed one as a
        /// <see cref="PlatformNotificationsExtensionConsts"/> code (cancel included).
        /// </summary>
        Task<int> ShowMessageWithThreeAnswers(string title, string message, string first, string second, string third, bool setCancelable = true, bool showAlertIcon = true);
    }
}
