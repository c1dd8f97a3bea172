/*
 * Builds a JSON POST that asks for an export of field records, sending the user info DTO as the
 * body and an Excel flag in the query string. SetUserInfo and ExportToExcel are only stored and
 * are read when the URL and body are built, so both must be set before the request goes out.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Extensions;
using SydeLio.Gateway;
using SydeLio.Utils;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
    public class FieldsRecordsExportRequest : BaseHttpRequest, IFieldsRecordsExportRequest
    {
        private readonly IConfigService _configService;
        private readonly ISerializer _serializer;
        private UserInfoDto _userInfo;

        public bool ExportToExcel { get; set; }

        public FieldsRecordsExportRequest(IConfigService configService, ISerializer serializer)
        {
            _configService = configService;
            _serializer = serializer;

            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var apiUrl = _configService.GetValue(NetworkServicesConsts.BaseUrl);

            var routePath = _configService
                .GetValue(NetworkServicesConsts.FieldsRecordsExportEndpoint);

            // The Excel flag is appended to the route path first, and the result is then joined to
            // the base address.
            var url = routePath.AddUrlParameter(UrlParameterConsts.Excel, ExportToExcel);

            return apiUrl.CombineUri(url);
        }

        public override string GetRequestBody()
        {
            return _serializer.Serialize(_userInfo);
        }

        public void SetUserInfo(UserInfoDto payload)
        {
            _userInfo = payload;
        }
    }
}
