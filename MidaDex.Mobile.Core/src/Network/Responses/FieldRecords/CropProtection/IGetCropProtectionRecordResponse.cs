using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection
{
	/// <summary>
	/// Typed answer of GetCropProtectionRecordResponse; Result holds the CropProtectionRecordDto.
	/// </summary>
	public interface IGetCropProtectionRecordResponse : IResponse<CropProtectionRecordDto>
	{
	}
}
