using MidaDex.Mobile.Core.Model.Records.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
	/// <summary>
	/// Typed answer of GetFieldRecordsResponse; Result holds the FieldRecordsDto.
	/// </summary>
	public interface IGetFieldRecordsResponse : IResponse<FieldRecordsDto>
	{
	}
}
