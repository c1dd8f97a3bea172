/*
 * Opens the given URL string through the device.
 */
namespace MidaDex.Mobile.Core.Services.Abstractions
{
	public interface IDeviceService
	{
		void OpenUri(string url);
	}
}
