using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;
using System.Collections.Generic;

namespace MidaDex.Mobile.Core.Network.Responses.Notifications
{
	/// <summary>
	/// Typed answer of GetNotificationsHttpResponse; Result holds the list of Notification.
	/// </summary>
	public interface IGetNotificationsResponse : IResponse<IList<Notification>>
	{
	}
}
