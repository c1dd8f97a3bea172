/*
 * Gateway request to delete one notification, given by its Guid.
 */
using System;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
	public interface IDeleteNotificationRequest : IRequest
	{
		void SetNotificationId(Guid notificationId);
	}
}
