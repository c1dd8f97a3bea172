/*
 * Pro version helper: synchronous checks of version and subscription validity, an async
 * subscription status check, and a settable SubscriptionInfo.
 */
using System.Threading.Tasks;

using MidaDex.Mobile.Core.Model;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
    public interface IProVersionHelperService
    {
        void ShowInStore();
        bool IsProVersion();
        Task CheckSubscriptionStatus();
        bool IsProVersionSubscriptionValid();
        SubscriptionInfo SubscriptionInfo { get; set; }
    }
}
