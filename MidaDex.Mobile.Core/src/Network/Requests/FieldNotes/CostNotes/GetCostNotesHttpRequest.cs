/*
 * Builds the address for fetching a field's cost notes. Each time the URL is built, the base URL
 * and endpoint are read from configuration and joined, and the field id stored by SetFieldId is
 * added as the FieldId URL parameter. SetFieldId therefore has to be called before the URL is
 * built.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    /// <summary>
    /// Fetches every cost note of the field named by "fieldId".
    /// </summary>
    public class GetCostNotesHttpRequest : BaseHttpRequest, IGetCostNotesRequest
    {
        private readonly IConfigService _ConfigService;

        private Guid _FieldId;

        public GetCostNotesHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetCostNotesEndpoint);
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
