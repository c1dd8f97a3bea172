/*
 * Gateway request to list records across fields, scoped by a device id.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
	public interface IGetFieldsRecordsRequest : IRequest
	{
		void SetDeviceId(string id);
	}
}
