/*
 * Maps each address-search failure case to its own localized message, shown as a long toast
 * through ShowSimpleToast; all four methods differ only in the resource text they pass.
 */
using MidaDex.Mobile.Core.Services.Notifications;
using Android.Widget;
using MidaDex.Mobile.Localization;

namespace MidaDex.Mobile.Droid.NotificationServices
{
    /// <summary>
    /// Toasts for failures during address search.
    /// </summary>
    public class SearchAddressNotificationService : ToastNotificationService, ISearchAddressNotificationService
    {
        public void ShowInfoThatWeFailedToFindGivenAddress()
        {
            ShowSimpleToast(AppResources.RES_SEARCH_ADDRESS_FAILED_TO_LOCALIZE, ToastLength.Long);
        }

        /// <summary>
        /// Covers the location service being off or unavailable, which is kept separate from the
        /// missing internet connection case below.
        /// </summary>
        public void ShowInfoThatLocationApiIsDisabledOrNotAvailable()
        {
            ShowSimpleToast(AppResources.RES_SEARCH_ADDRESS_LOCATION_API_PROBLEM, ToastLength.Long);
        }

        public void ShowInfoThatThereIsNoInternetConnection()
        {
            ShowSimpleToast(AppResources.RES_SEARCH_ADDRESS_NO_CONNECTION, ToastLength.Long);
        }

        /// <summary>
        /// Uses the shared common unexpected-error text instead of a search-specific resource.
        /// </summary>
        public void ShowInfoAboutUnexpectedException()
        {
            ShowSimpleToast(AppResources.RES_CMN_UNEXPECTED_EXCEPTION, ToastLength.Long);
        }
    }
}
