/*
 * Builds a JSON POST that updates an existing crop rotation note. Unlike the add request, the URL
 * carries no parameter: it is only the configured base URL combined with the edit endpoint.
 * Nothing in the URL identifies the note, so only the serialized body can. SetCropRotationNote
 * stores the note and GetRequestBody serializes it.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    public class EditCropRotationNoteHttpRequest : BaseHttpRequest, IEditCropRotationNoteRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly ISerializer _Serializer;
        
        private CropRotationNote _Note;

        public EditCropRotationNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _ConfigService = configService;
            _Serializer = serializer;
            // The edit is sent as POST with a JSON body, not as PUT or PATCH.
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }
        
        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.EditCropRotationNoteEndpoint);
            return url.CombineUri(endpoint);
        }

        public void SetCropRotationNote(CropRotationNote cropRotationNote)
        {
            _Note = cropRotationNote;
        }
        /// <summary>
        /// Serialization happens here on demand, so SetCropRotationNote must run before the body is
        /// requested.
        /// </summary>
        public override string GetRequestBody() => _Serializer.Serialize(_Note);
    }
}
