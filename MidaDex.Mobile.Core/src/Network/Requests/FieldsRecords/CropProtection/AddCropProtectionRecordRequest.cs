/*
 * Builds a JSON POST that adds a crop protection record to one field: the field id goes into the
 * query string and the record DTO is serialized as the body. SetFieldId and SetPayload only store
 * their arguments, and the URL and body are produced from those fields when they are asked for, so
 * both setters must be called before the request is sent, in either order.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;
using SydeLio.Utils;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
    public class AddCropProtectionRecordRequest : BaseHttpRequest, IAddCropProtectionRecordRequest
    {
        private readonly IConfigService _configService;
        private readonly ISerializer _serializer;
        private Guid _fieldId;
        private CropProtectionRecordDto _record;

        public AddCropProtectionRecordRequest(IConfigService configService, ISerializer serializer)
        {
            _configService = configService;
            _serializer = serializer;
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var apiUrl = _configService.GetValue(NetworkServicesConsts.BaseUrl);

            var routePath = _configService.GetValue(NetworkServicesConsts.AddCropProtectionRecordEndpoint);

            // Guid.ToString() yields the hyphenated 32-hex-digit form, and that text is what the
            // field id parameter carries.
            return apiUrl.CombineUri(routePath).AddUrlParameter(UrlParameterConsts.FieldId, _fieldId.ToString());
        }

        public override string GetRequestBody()
        {
            // Serializes whatever record was last passed to SetPayload; calling SetPayload again
            // replaces it.
            return _serializer.Serialize(_record);
        }

        public void SetFieldId(Guid id)
        {
            _fieldId = id;
        }

        public void SetPayload(CropProtectionRecordDto record)
        {
            _record = record;
        }
    }
}
