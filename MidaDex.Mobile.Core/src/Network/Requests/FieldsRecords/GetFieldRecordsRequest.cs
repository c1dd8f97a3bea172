/*
 * Builds the records request for one field. SetFieldId stores the Guid, and GetUrlInternal joins
 * the configured base URL with the field records route, then appends that Guid as the field id
 * query parameter.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
    /// <summary>
    /// Gets the records of one field, identified by fieldId in the query.
    /// </summary>
    public class GetFieldRecordsRequest : BaseHttpRequest, IGetFieldRecordsRequest
    {
        private readonly IConfigService _configService;
        /// <summary>
        /// Guid.Empty until SetFieldId is called, and that empty value would then go into the
        /// query.
        /// </summary>
        private Guid _fieldId;

        public GetFieldRecordsRequest(IConfigService configService)
        {
            _configService = configService;

            // Only the content type is set here, so the HTTP method is left at BaseHttpRequest's
            // default.
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {

            var apiUrl = _configService.GetValue(NetworkServicesConsts.BaseUrl);

            var routePath = _configService.GetValue(NetworkServicesConsts.GetFieldRecordsEndpoint);

            // ToString on a Guid gives the default hyphenated form.
            return apiUrl.CombineUri(routePath).AddUrlParameter(UrlParameterConsts.FieldId, _fieldId.ToString());
        }

        public void SetFieldId(Guid id)
        {
            _fieldId = id;
        }
    }
}
