/*
 * Builds the JSON POST that deletes notifications; its URL is the configured base address joined
 * with the delete route, with no query parameters. The class has no body code of its own, so
 * anything sent as the body comes from the generic BaseHttpRequest<NotificationIds> it derives
 * from.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
    public class DeleteNotificationsHttpRequest : BaseHttpRequest<NotificationIds>, IDeleteNotificationsRequest
    {
        private readonly IConfigService _ConfigService;

        public DeleteNotificationsHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.DeleteNotificationsEndpoint));
        }
    }
}
