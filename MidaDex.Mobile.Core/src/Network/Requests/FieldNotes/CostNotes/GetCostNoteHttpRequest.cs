/*
 * Builds a GET for one cost note. The note id set through SetNoteId is added as a query parameter
 * to the configured base URL and endpoint when the URL is built.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    /// <summary>
    /// Fetches one cost note, named by "noteId".
    /// </summary>
    public class GetCostNoteHttpRequest : BaseHttpRequest, IGetCostNoteRequest
    {
        private readonly IConfigService _ConfigService;

        /// <summary>
        /// Stays Guid.Empty until SetNoteId is called.
        /// </summary>
        private Guid _NoteId;

        public GetCostNoteHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetCostNoteEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.NoteId, _NoteId.ToString());
        }

        public void SetNoteId(Guid id)
        {
            _NoteId = id;
        }
    }
}
