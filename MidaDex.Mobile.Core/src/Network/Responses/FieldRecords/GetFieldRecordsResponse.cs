/*
 * Gateway response for IGetFieldRecordsResponse carrying one FieldRecordsDto result.
 */
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
    public class GetFieldRecordsResponse : BaseHttpResponse<FieldRecordsDto>, IGetFieldRecordsResponse
    {
    }
}
