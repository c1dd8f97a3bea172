using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
	/// <summary>
	/// Typed answer of GetFieldsRecordsResponse; Result holds the list of FieldRecordsSummaryDto.
	/// </summary>
	public interface IGetFieldsRecordsResponse : IResponse<IList<FieldRecordsSummaryDto>>
	{
	}
}
