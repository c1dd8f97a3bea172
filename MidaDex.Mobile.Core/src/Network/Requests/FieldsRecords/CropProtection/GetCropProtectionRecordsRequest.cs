/*
 * Builds a request for the crop protection records of one field, the list counterpart to
 * GetCropProtectionRecordRequest. SetFieldId stores the field id, and GetUrlInternal appends its
 * string form as the FieldId parameter.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
    public class GetCropProtectionRecordsRequest : BaseHttpRequest, IGetCropProtectionRecordsRequest, IRequest
    {
        private readonly IConfigService _configService;
        private Guid _fieldId;

        public GetCropProtectionRecordsRequest(IConfigService configService)
        {
            _configService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url =  _configService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _configService.GetValue(NetworkServicesConsts.GetCropProtectionRecordsEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _fieldId.ToString());
        }

        /// <summary>
        /// Only stores the id; it is read later when the URL is built, so this must be called
        /// first.
        /// </summary>
        public void SetFieldId(Guid id)
        {
            _fieldId = id;
        }
    }
}
