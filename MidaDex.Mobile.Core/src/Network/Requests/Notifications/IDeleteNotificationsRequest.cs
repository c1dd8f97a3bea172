using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.Notifications
{
	/// <summary>
	/// Deletes several notifications at once; their ids are the payload.
	/// </summary>
	public interface IDeleteNotificationsRequest : IRequest<NotificationIds>
	{
	}
}
