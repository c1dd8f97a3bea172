/*
 * Builds a request for one crop protection record, keyed by record id. SetRecordId stores the id,
 * and GetUrlInternal appends it as the FieldRecordId parameter to the configured base URL and
 * endpoint.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
    public class GetCropProtectionRecordRequest : BaseHttpRequest, IGetCropProtectionRecordRequest, IRequest
    {
        private readonly IConfigService _configService;
        private Guid _recordId;

        public GetCropProtectionRecordRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url =  _configService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _configService.GetValue(NetworkServicesConsts.GetCropProtectionRecordEndpoint);
            // The parameter name is FieldRecordId, not NoteId or FieldId. If SetRecordId was
            // skipped, the default Guid is sent.
            return url.CombineUri(endpoint).AddUrlParameter(UrlParameterConsts.FieldRecordId, _recordId.ToString());
        }

        public void SetRecordId(Guid id)
        {
            _recordId = id;
        }
    }
}
