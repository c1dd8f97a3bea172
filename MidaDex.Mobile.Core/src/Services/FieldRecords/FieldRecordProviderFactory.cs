/*
 * Resolves record providers from the MvvmCross container on every call. GetProvider picks a
 * type-specific provider, and GetDefaultProvider returns the provider used for whole-field record
 * lists.
 */
using System;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldNotes.Abstractions;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;
using MvvmCross;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldRecordProviderFactory : IFieldRecordProviderFactory
    {
        public IFieldAttachmentsProvider<IFieldRecord> GetProvider(FieldRecordType type)
        {
            switch (type)
            {
                case FieldRecordType.CropProtection:
                    return Mvx.Resolve<ICropProtectionRecordProvider>();
                // Every type other than CropProtection throws. FieldRecordsManager catches this in
                // AddFor and EditFor, but not in QuerySingleFor.
                default:
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }

        public IFieldRecordsProvider GetDefaultProvider()
        {
            return Mvx.Resolve<IFieldRecordsProvider>();
        }
    }
}
