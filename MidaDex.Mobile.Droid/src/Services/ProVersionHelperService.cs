/*
 * Completes IProVersionHelperService by adding subscription checks to ProVersionHelperServiceBase,
 * which holds the store links and logging. As written, no subscription is ever treated as valid
 * and no store query is made.
 */
using MidaDex.Mobile.Core.Services.Abstractions;
using Plugin.CurrentActivity;
using MidaDex.Mobile.Core.Utils;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using System.Threading.Tasks;

namespace MidaDex.Mobile.Droid.Services
{
    public class ProVersionHelperService : ProVersionHelperServiceBase, IProVersionHelperService
    {
        public ProVersionHelperService(ICurrentActivity currentActivity, IConfigService configService,
            ILogWriter logWriter)
            : base(currentActivity, configService, logWriter)
        {
        }

        #region IProVersionHelperService implementation

        /// <summary>
        /// Returns false on every call, whatever SubscriptionInfo holds.
        /// </summary>
        public bool IsProVersionSubscriptionValid()
        {
            return false;
        }

        /// <summary>
        /// Billing answers unpaid: no subscription is found, so no subscription info is kept.
        /// </summary>
        public Task CheckSubscriptionStatus()
        {
            SubscriptionInfo = null;
            return Task.CompletedTask;
        }

        #endregion
    }
}
