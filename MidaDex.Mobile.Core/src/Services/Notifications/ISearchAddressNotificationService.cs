/*
 * Declares four synchronous void notices for address search: not found, location service
 * unavailable, no internet, unexpected exception.
 */
namespace MidaDex.Mobile.Core.Services.Notifications
{
    public interface ISearchAddressNotificationService
    {
        void ShowInfoThatWeFailedToFindGivenAddress();
        void ShowInfoThatLocationApiIsDisabledOrNotAvailable();

        void ShowInfoThatThereIsNoInternetConnection();

        void ShowInfoAboutUnexpectedException();
    }
}
