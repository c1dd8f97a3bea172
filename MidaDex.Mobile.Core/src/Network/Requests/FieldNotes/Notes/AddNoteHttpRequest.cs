/*
 * Builds a JSON POST that adds a general note to a field, with the same shape as the crop rotation
 * add request. SetFieldId feeds the URL parameter appended in GetUrlInternal, and SetPayload feeds
 * the serialized body. Both setters must run before the URL and body are built.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
    public class AddNoteHttpRequest : BaseHttpRequest, IAddNoteRequest
    {
        private readonly IConfigService _configService;
        private readonly ISerializer _serializer;
        
        private Guid _fieldId;
        private Note _note;

        public AddNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _configService = configService;
            _serializer = serializer;
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        /// <summary>
        /// A null _note here means SetPayload was skipped before the body was built.
        /// </summary>
        public override string GetRequestBody() => _serializer.Serialize(_note);

        public void SetFieldId(Guid fieldId)
        {
            _fieldId = fieldId;
        }

        public void SetPayload(Note dto)
        {
            _note = dto;
        }

        /// <summary>
        /// Joins the base URL with AddNoteEndpoint, then adds the field id in its Guid string form.
        /// An unset id still builds a URL, carrying the default Guid.
        /// </summary>
        protected override string GetUrlInternal()
        {
            var url = _configService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _configService.GetValue(NetworkServicesConsts.AddNoteEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _fieldId.ToString());
        }
    }
}
