/*
 * Builds a DELETE that removes one note, identified only by a note id in the URL. The class has no
 * serializer and builds no body. SetNoteId stores the id, and GetUrlInternal appends it to the
 * configured base URL and delete endpoint.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
    public class DeleteNoteHttpRequest : BaseHttpRequest, IDeleteNoteRequest
    {
        private readonly IConfigService _ConfigService;
        
        private Guid _NoteId;
        
        public DeleteNoteHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            // No content type is set, because this class produces no body.
            HttpRequest.Method = HttpMethod.Delete;
        }
        
        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.DeleteNoteEndpoint);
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
