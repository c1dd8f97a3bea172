/*
 * Gateway request to edit a crop protection record; it takes only the DTO, with no separate field
 * id.
 */
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
	public interface IEditCropProtectionRecordRequest : IRequest
	{
		void SetPayload(CropProtectionRecordDto record);
	}
}
