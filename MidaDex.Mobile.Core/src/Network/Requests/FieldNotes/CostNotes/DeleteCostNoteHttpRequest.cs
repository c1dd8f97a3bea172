/*
 * Builds a DELETE for one cost note. The note id stored by SetNoteId goes into the query string of
 * the configured endpoint, and no content type or body is set.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    /// <summary>
    /// Deletes one cost note, named by "noteId"; this request has no body.
    /// </summary>
    public class DeleteCostNoteHttpRequest : BaseHttpRequest, IDeleteCostNoteRequest
    {
        private readonly IConfigService _ConfigService;

        /// <summary>
        /// Read only when the URL is built, so SetNoteId must come before the request runs.
        /// </summary>
        private Guid _NoteId;

        public DeleteCostNoteHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            HttpRequest.Method = System.Net.Http.HttpMethod.Delete;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.DeleteCostNoteEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.NoteId, _NoteId.ToString());
        }

        public void SetNoteId(Guid noteId)
        {
            _NoteId = noteId;
        }
    }
}
