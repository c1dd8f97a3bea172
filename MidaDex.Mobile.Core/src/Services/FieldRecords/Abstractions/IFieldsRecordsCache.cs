using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	/// <summary>
	/// Per-field cache of the records of fields.
	/// </summary>
	public interface IFieldsRecordsCache : IEntityCache<IFieldRecord>
	{
	}
}
