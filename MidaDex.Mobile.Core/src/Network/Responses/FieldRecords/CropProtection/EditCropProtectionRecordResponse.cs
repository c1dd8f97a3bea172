/*
 * Gateway response for IEditCropProtectionRecordResponse whose result is one
 * CropProtectionRecordDto.
 */
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords.CropProtection
{
    public class EditCropProtectionRecordResponse : BaseHttpResponse<CropProtectionRecordDto>, IEditCropProtectionRecordResponse
    {
    }
}
