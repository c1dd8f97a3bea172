using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection
{
	/// <summary>
	/// Typed answer of EditCropProtectionRecordResponse; Result holds the CropProtectionRecordDto.
	/// </summary>
	public interface IEditCropProtectionRecordResponse : IResponse<CropProtectionRecordDto>
	{
	}
}
