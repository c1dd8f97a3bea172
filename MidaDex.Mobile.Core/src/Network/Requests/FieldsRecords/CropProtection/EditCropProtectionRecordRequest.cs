/*
 * Builds a JSON PUT for an edited crop protection record. The constructor fixes the method and
 * content type, and SetPayload stores the record. GetUrlInternal joins the configured base URL
 * with the edit route and adds no query parameters, while GetRequestBody passes the stored record
 * to the injected serializer. SetPayload has to be called before the body is read.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Records.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;
using SydeLio.Utils;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords.CropProtection
{
    /// <summary>
    /// PUTs an edited crop protection record; the URL carries no id, so the record itself must name
    /// it.
    /// </summary>
    public class EditCropProtectionRecordRequest : BaseHttpRequest, IEditCropProtectionRecordRequest
    {
        private readonly IConfigService _configService;
        private readonly ISerializer _serializer;
        /// <summary>
        /// Null until SetPayload runs, so reading the body before that hands null to the
        /// serializer.
        /// </summary>
        private CropProtectionRecordDto _record;

        public EditCropProtectionRecordRequest(IConfigService configService, ISerializer serializer)
        {
            _configService = configService;
            _serializer = serializer;

            HttpRequest.Method = HttpMethod.Put;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var apiUrl = _configService.GetValue(NetworkServicesConsts.BaseUrl);

            var routePath = _configService.GetValue(NetworkServicesConsts.EditCropProtectionRecordEndpoint);

            // Only the base and the route are combined, so the record's contents never change the
            // URL.
            return apiUrl.CombineUri(routePath);
        }

        public void SetPayload(CropProtectionRecordDto record)
        {
            _record = record;
        }

        /// <summary>
        /// The body holds the record that SetPayload stored.
        /// </summary>
        public override string GetRequestBody()
        {
            return _serializer.Serialize(_record);
        }
    }
}
