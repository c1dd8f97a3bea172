using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection
{
	/// <summary>
	/// Typed answer of AddCropProtectionRecordResponse; Result holds the CropProtectionRecordDto.
	/// </summary>
	public interface IAddCropProtectionRecordResponse : IResponse<CropProtectionRecordDto>
	{
	}
}
