/*
 * Builds a DELETE for a single notification. SetNotificationId stores the Guid, and GetUrlInternal
 * joins the configured base URL with the remove route, then appends that Guid as the notification
 * id query parameter. No content type is set, and nothing here supplies a body.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
    /// <summary>
    /// DELETE call for one notification, identified by id in the query.
    /// </summary>
    public class DeleteNotificationHttpRequest : BaseHttpRequest, IDeleteNotificationRequest
    {
        private readonly IConfigService _ConfigService;
        /// <summary>
        /// Stays Guid.Empty until SetNotificationId is called.
        /// </summary>
        private Guid _NotificationId;

        public DeleteNotificationHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;

            HttpRequest.Method = HttpMethod.Delete;
        }

        protected override string GetUrlInternal()
        {
            // The Guid is passed to AddUrlParameter directly, unlike the field records requests,
            // which call ToString first.
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.RemoveNotificationEndpoint))
                .AddUrlParameter(UrlParameterConsts.NotificationId, _NotificationId);
        }

        public void SetNotificationId(Guid notificationId)
        {
            _NotificationId = notificationId;
        }
    }
}
