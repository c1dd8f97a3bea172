using System;

namespace MidaDex.Mobile.Core.Model
{
    /// <summary>
    /// State of the pro-version subscription as the store reports it.
    /// </summary>
    public class SubscriptionInfo
    {
        public DateTime? ExpirationDate { get; set; }

        public bool AutoReneval { get; set; }
    }
}
