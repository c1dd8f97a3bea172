/*
 * Reports whether notifications are enabled and tells the user when they are disabled.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services
{
	public interface INotificationsService
	{
		bool NotificationsEnabled();
		Task NotifyNotificationsDisabled();
	}
}
