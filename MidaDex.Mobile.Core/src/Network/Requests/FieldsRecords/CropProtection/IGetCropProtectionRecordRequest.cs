/*
 * Gateway request to fetch one crop protection record by its Guid.
 */
using System;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
	public interface IGetCropProtectionRecordRequest : IRequest
	{
		void SetRecordId(Guid id);
	}
}
