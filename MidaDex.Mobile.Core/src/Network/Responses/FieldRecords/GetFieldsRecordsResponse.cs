/*
 * Gateway response for IGetFieldsRecordsResponse whose result is a list of FieldRecordsSummaryDto
 * items.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
    public class GetFieldsRecordsResponse : BaseHttpResponse<IList<FieldRecordsSummaryDto>>, IGetFieldsRecordsResponse
    {
    }
}
