/*
 * Builds a JSON POST that updates a general note. The URL is the base URL joined with
 * UpdateNoteEndpoint and takes no parameters, so the note produced by GetRequestBody is the only
 * place the note is identified. SetNote must be called before the body is built.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
    public class EditNoteHttpRequest : BaseHttpRequest, IEditNoteRequest
    {
        private readonly IConfigService _configService;
        private readonly ISerializer _serializer;
        private Note _note;

        public EditNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _configService = configService;
            _serializer = serializer;
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }
        
        public override string GetRequestBody() => _serializer.Serialize(_note);
        
        protected override string GetUrlInternal()
        {
            var url = _configService.GetValue(NetworkServicesConsts.BaseUrl);
            // The config key is UpdateNoteEndpoint, which differs from the Edit naming used by the
            // class.
            var endpoint = _configService.GetValue(NetworkServicesConsts.UpdateNoteEndpoint);
            return url.CombineUri(endpoint);
        }

        public void SetNote(Note note)
        {
            _note = note;
        }
    }
}
