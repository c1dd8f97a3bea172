using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	/// <summary>
	/// Server access to single crop protection records; listing goes through IFieldRecordsProvider.
	/// </summary>
	public interface ICropProtectionRecordProvider : IFieldAttachmentsProvider<IFieldRecord>
	{
	}
}
