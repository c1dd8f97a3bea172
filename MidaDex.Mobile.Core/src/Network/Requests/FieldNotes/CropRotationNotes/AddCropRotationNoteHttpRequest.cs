/*
 * Builds a JSON POST that adds a crop rotation note to one field. The caller sets the field id and
 * the note first. GetUrlInternal then joins the configured base URL and endpoint and appends the
 * field id as a URL parameter. GetRequestBody serializes the stored note.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    public class AddCropRotationNoteHttpRequest : BaseHttpRequest, IAddCropRotationNoteRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly ISerializer _Serializer;
        
        private Guid _FieldId;
        private CropRotationNote _Note;

        public AddCropRotationNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _ConfigService = configService;
            _Serializer = serializer;
            // Method and content type are fixed once here, so every instance posts JSON, and the
            // setters only change the URL parameter and the body.
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }
        
        protected override string GetUrlInternal()
        {
            // Both config values are read on each call and this class keeps no copy, so the URL
            // follows whatever the config service returns at build time.
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.AddCropRotationNoteEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId.ToString());
        }

        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }

        public void SetPayload(CropRotationNote note)
        {
            _Note = note;
        }

        /// <summary>
        /// Serializes whatever note is stored when the body is requested; if SetPayload was never
        /// called, _Note is still null at this point.
        /// </summary>
        public override string GetRequestBody() => _Serializer.Serialize(_Note);
    }
}
