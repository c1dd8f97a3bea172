/*
 * Picks a record provider by FieldRecordType; the default provider is a separate
 * IFieldRecordsProvider type used for listing.
 */
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldRecords.Abstractions
{
	public interface IFieldRecordProviderFactory
	{
        IFieldAttachmentsProvider<IFieldRecord> GetProvider(FieldRecordType type);
	    IFieldRecordsProvider GetDefaultProvider();
    }
}
