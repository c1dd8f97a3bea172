/*
 * Gateway response for IGetNotificationsResponse whose result is a list of Notification objects.
 */
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
    public class GetNotificationsHttpResponse : BaseHttpResponse<IList<Notification>>, IGetNotificationsResponse
    {
    }
}
