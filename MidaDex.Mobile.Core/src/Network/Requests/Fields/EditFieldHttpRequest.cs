/*
 * Builds a JSON POST that updates a field, typed on Field through the generic base. Its URL is
 * only the base URL plus the edit endpoint, with no id parameter. The class keeps no payload or
 * setter of its own.
 */
using System.Net.Http;
using MidaDex.Mobile.Core.Model.Dto;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
    public class EditFieldHttpRequest : BaseHttpRequest<Field>,IEditFieldRequest
    {
        private readonly IConfigService _ConfigService;
        
        public EditFieldHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            HttpRequest.Method = HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }
        
        /// <summary>
        /// Same setup as AddFieldHttpRequest, but no device id is added to the URL.
        /// </summary>
        protected override string GetUrlInternal()
        {
            return  _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.EditFieldEndpoint));
        }
    }
}
