/*
 * Push settings access: Query reads the settings, Update reports success as a bool, and
 * QueryStatus can return Unknown.
 */
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Enums;
using MidaDex.Mobile.Core.Model.Settings;

namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IPushNotificationsSettingsProvider
	{
		Task<PushNotificationsSettings> Query();
        Task<bool> Update(PushNotificationsSettings settings);
        Task<PushNotificationsStatus> QueryStatus();
	}
}
