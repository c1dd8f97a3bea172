/*
 * Pro version messages; most are fire-and-forget, but the canceled-subscription question is
 * awaited and returns the user's yes or no.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IProVersionNotificationService
	{
		void NotifyUserThatBillingIsNotSupported();
		Task CongratulateUserOnBuyingProVersion();
        void NotfifyUserAboutConnectionError();
        Task<bool> AskUserIfHeWantsToBuyCanceledSubscriptionAgain();
        void NotifyUserAbautUnexpectedExceptionWhileProcessingHisSubscription();
    }
}
