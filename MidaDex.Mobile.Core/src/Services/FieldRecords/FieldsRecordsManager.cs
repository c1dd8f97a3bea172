/*
 * Passes the records list query straight to the injected provider, with no caching, mapping or
 * error handling here, so results and failures are whatever the provider returns.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using MidaDex.Mobile.Core.Model.Records;
using MidaDex.Mobile.Core.Services.FieldRecords.Abstractions;

namespace MidaDex.Mobile.Core.Services.FieldRecords
{
    public class FieldsRecordsManager : IFieldsRecordsManager
    {
        private readonly IFieldsRecordsProvider _provider;

        public FieldsRecordsManager(IFieldsRecordsProvider provider)
        {
            _provider = provider;
        }
        
        public Task<IList<FieldsRecordsList>> Query()
        {
            return _provider.Query();
        }
        
    }
}
