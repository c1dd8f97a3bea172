/*
 * Coordinates field records between a per-field cache and providers chosen by a factory. List
 * queries are answered from the cache when it holds the field; otherwise they are fetched from the
 * default provider and stored. Add, edit and single-record queries go to the provider for the
 * record's type. A non-null result is written into the cache and a message is published. A null
 * result clears the entire cache, so later queries fetch from the server again.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Messages;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MvvmCross.Plugin.Messenger;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldRecordsManager : IFieldRecordsManager
    {
        private readonly IMvxMessenger _messenger;
        private readonly IFieldsRecordsCache _itemsCache;
        private readonly IFieldRecordProviderFactory _providerFactory;

        public FieldRecordsManager(IMvxMessenger messenger, IFieldsRecordsCache itemsCache, IFieldRecordProviderFactory providerFactory)
        {
            _messenger = messenger;
            _itemsCache = itemsCache;
            _providerFactory = providerFactory;
        }

        public async Task<IList<IFieldRecord>> QueryFor(Guid fieldId)
        {
            // A null from the cache means nothing is held for this field, which starts a fetch.
            IList<IFieldRecord> records = _itemsCache.GetItems(fieldId);
            if (records == null)
            {
                records = await _providerFactory.GetDefaultProvider().QueryFor(fieldId);
                // A failed fetch is not cached, so the next call tries the server again.
                if (records != null)
                {
                    _itemsCache.ReplaceWith(fieldId, records);
                }
            }
            return records;
        }

        /// <summary>
        /// Returns false when the provider returned null (it already notified the user) or on an
        /// exception, such as an unsupported type or a failed cast.
        /// </summary>
        public async Task<bool> AddFor(Guid fieldId, IFieldRecord attachment)
        {
            try
            {
                IFieldRecord record = await _providerFactory.GetProvider(attachment.Type).AddFor(fieldId, attachment);
                if (record != null)
                {
                    _itemsCache.UpdateItem(fieldId, record);
                    _messenger.Publish(new RecordAddedMessage(this));
                }
                else
                {
                    // This clears cached records for every field, not just fieldId.
                    _itemsCache.ClearCache();
                }
                return record != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same flow as AddFor, but it calls Edit and publishes RecordEditedMessage. Here fieldId
        /// is used only to place the result in the cache.
        /// </summary>
        public async Task<bool> EditFor(Guid fieldId, IFieldRecord attachment)
        {
            try
            {
                IFieldRecord record = await _providerFactory.GetProvider(attachment.Type).Edit(attachment);
                if (record != null)
                {
                    _itemsCache.UpdateItem(fieldId, record);
                    _messenger.Publish(new RecordEditedMessage(this));
                }
                else
                {
                    _itemsCache.ClearCache();
                }
                return record != null;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A cache hit returns at once, without publishing. A miss asks the provider for recordType
        /// and publishes RecordAddedMessage when a record arrives. Exceptions from GetProvider or
        /// the provider are not caught here, unlike in AddFor and EditFor.
        /// </summary>
        public async Task<T> QuerySingleFor<T>(Guid fieldId, Guid attachmentId, FieldRecordType recordType) where T : IFieldRecord
        {
            IFieldRecord record = _itemsCache.GetItem(fieldId, attachmentId);
            if (record == null)
            {
                record = await _providerFactory.GetProvider(recordType).QuerySingleFor(fieldId, attachmentId);
                if (record != null)
                {
                    _itemsCache.UpdateItem(fieldId, record);
                    _messenger.Publish(new RecordAddedMessage(this));
                }
                else
                {
                    _itemsCache.ClearCache();
                }
            }

            // Throws InvalidCastException when the record is not a T; when nothing is found and T
            // is a class, the result is null.
            return (T) record;
        }


    }
}
