/*
 * Gateway request for the weather of all fields, scoped by a device id.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Weather
{
	public interface IGetWeatherForFieldsRequest : IRequest
	{
		void SetDeviceId(string deviceId);
	}
}
