/*
 * Resolves DeviceInfo from the platform.
 */
namespace MidaDex.Mobile.Core.Services.Device
{
	public interface IPlatformDeviceInfoService
	{
		DeviceInfo ResolveDeviceInfo();
	}
}
