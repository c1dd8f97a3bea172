/*
 * Gateway request to list the crop protection records of one field, given by its Guid.
 */
using System;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
	public interface IGetCropProtectionRecordsRequest : IRequest
	{
		void SetFieldId(Guid id);
	}
}
