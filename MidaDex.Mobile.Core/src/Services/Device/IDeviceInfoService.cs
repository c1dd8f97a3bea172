/*
 * Provides DeviceInfo and an installation id string.
 */
namespace MidaDex.Mobile.Core.Services.Device
{
	public interface IDeviceInfoService
	{
		DeviceInfo GetDeviceInfo();
		string GetInstallationId();
	}
}
