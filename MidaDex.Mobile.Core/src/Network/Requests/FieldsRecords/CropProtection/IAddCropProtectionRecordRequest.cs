/*
 * Gateway request to add a crop protection record; it takes the field's Guid and a
 * CropProtectionRecordDto payload.
 */
using System;
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
	public interface IAddCropProtectionRecordRequest : IRequest
	{
		void SetFieldId(Guid id);
		void SetPayload(CropProtectionRecordDto record);
	}
}
