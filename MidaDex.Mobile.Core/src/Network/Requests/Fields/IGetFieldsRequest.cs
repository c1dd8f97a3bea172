/*
 * Gateway request to list fields, scoped by a device id string.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
	public interface IGetFieldsRequest : IRequest
	{
		void SetDeviceId(string deviceId);
	}
}
