/*
 * Untyped gateway response for IFieldsRecordsExportResponse that has no result object; its
 * constructor does nothing.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldRecords
{
    public class FieldsRecordsExportResponse : BaseHttpResponse, IFieldsRecordsExportResponse
    {
        public FieldsRecordsExportResponse()
        {
        }
    }
}
