/*
 * Builds a JSON POST that adds a cost note to a field. SetFieldId and SetPayload only store
 * values; the field id is read when the URL is built and the note when the body is serialized, so
 * both must be set before the request runs.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Utils;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
    /// <summary>
    /// Posts a cost note as JSON to the field given in the query string.
    /// </summary>
    public class AddCostNoteHttpRequest : BaseHttpRequest, IAddCostNoteRequest
    {
        private readonly IConfigService _ConfigService;
        private readonly ISerializer _Serializer;

        /// <summary>
        /// Guid is a value type and defaults to Guid.Empty until SetFieldId is called.
        /// </summary>
        private Guid _FieldId;
        private CostNote _Note;

        public AddCostNoteHttpRequest(IConfigService configService, ISerializer serializer)
        {
            _ConfigService = configService;
            _Serializer = serializer;
            HttpRequest.Method = System.Net.Http.HttpMethod.Post;
            HttpRequest.ContentType = HttpConsts.HttpType.ApplicationJson;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.AddCostNoteEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId.ToString());
        }

        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }

        public void SetPayload(CostNote note)
        {
            _Note = note;
        }

        /// <summary>
        /// Serializes the note as it is when the body is requested, so changes made to it after
        /// SetPayload are sent.
        /// </summary>
        public override string GetRequestBody() => _Serializer.Serialize(_Note);
    }
}
