using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
	/// <summary>
	/// Answer of FieldsRecordsExportResponse; only IsOk and Error are read.
	/// </summary>
	public interface IFieldsRecordsExportResponse : IResponse
	{
	}
}
