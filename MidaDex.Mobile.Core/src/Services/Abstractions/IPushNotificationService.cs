/*
 * Push notification lifecycle: async initialization and async unregistration.
 */
using System.Threading.Tasks;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IPushNotificationService
	{
		Task Initialize();
        Task Unregister();
	}
}
