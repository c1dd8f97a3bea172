/*
 * Gateway response for IGetCropProtectionRecordResponse whose result is one
 * CropProtectionRecordDto.
 */
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection
{
    public class GetCropProtectionRecordResponse : BaseHttpResponse<CropProtectionRecordDto>, IGetCropProtectionRecordResponse
    {
    }
}
