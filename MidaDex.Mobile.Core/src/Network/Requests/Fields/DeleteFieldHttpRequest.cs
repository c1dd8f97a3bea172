/*
 * Builds a DELETE that removes a field by id, using the configured remove-field endpoint.
 * SetFieldId must be called before the URL is built.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
    public class DeleteFieldHttpRequest : BaseHttpRequest, IDeleteFieldRequest
    {
        private readonly IConfigService _ConfigService;

        //Parameters
        private Guid _FieldId;
        
        public DeleteFieldHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            HttpRequest.Method = HttpMethod.Delete;
        }
        
        protected override string GetUrlInternal()
        {
            // Unlike the note requests, the Guid is passed to AddUrlParameter directly instead of
            // through ToString, so that extension decides its text form.
            return _ConfigService.GetValue(NetworkServicesConsts.BaseUrl)
                .CombineUri(_ConfigService.GetValue(NetworkServicesConsts.RemoveFieldEndpoint))
                .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId);
        }

        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }
    }
}
