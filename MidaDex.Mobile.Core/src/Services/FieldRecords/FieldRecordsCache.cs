/*
 * Gives records the generic per-field attachments cache under the records cache interface and adds
 * no behaviour.
 */
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldRecordsCache : FieldAttachmentsCache<IFieldRecord>, IFieldsRecordsCache
    {
    }
}
