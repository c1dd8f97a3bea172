/*
 * Builds a JSON POST that updates a cost note at a fixed configured endpoint. Unlike the add
 * request, the URL has no query parameters, so the server can only tell which note is meant from
 * the Id inside the serialized CostNote.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    /// <summary>
    /// Updates a cost note by JSON POST; the note in the body carries its own id.
    /// </summary>
    public class EditCostNoteHttpRequest : BaseHttpRequest, IEditCostNoteRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly ISerializer _Serializer;

        private CostNote _Note;

        public EditCostNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _ConfigService = configService;
            _Serializer = serializer;
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.EditCostNoteEndpoint);
            // No field or note id is added here; a note whose Id is null carries no target in the
            // body either.
            return url.CombineUri(endpoint);
        }

        public void SetPayload(CostNote note)
        {
            _Note = note;
        }

        /// <summary>
        /// Serialization happens when the body is requested, so the note's current state is what
        /// gets sent.
        /// </summary>
        public override string GetRequestBody() => _Serializer.Serialize(_Note);
    }
}
