/*
 * Builds a request to the lightweight-notes endpoint for one field. SetFieldId stores the field,
 * and GetUrlInternal appends it as the FieldId parameter after the configured base URL and
 * endpoint.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
    public class GetLightweightNotesHttpRequest : BaseHttpRequest, IGetLightweightNotesRequest
    {
        private readonly IConfigService _ConfigService;
        
        private Guid _FieldId;
        
        /// <summary>
        /// Only keeps the config service. Method and content type are left as the base class sets
        /// them.
        /// </summary>
        public GetLightweightNotesHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }
        
        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetLightweightNotesEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId.ToString());
        }

        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }
    }
}
