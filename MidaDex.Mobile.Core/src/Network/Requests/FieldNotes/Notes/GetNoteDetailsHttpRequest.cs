/*
 * Builds a request for the details of a single note, keyed by note id rather than field id.
 * SetNoteId stores the id, and GetUrlInternal appends it as the NoteId URL parameter after joining
 * the base URL and endpoint.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
    public class GetNoteDetailsHttpRequest : BaseHttpRequest, IGetNoteDetailsRequest
    {
        private readonly IConfigService _ConfigService;
        private Guid _NoteId;

        public GetNoteDetailsHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }

        /// <summary>
        /// Call SetNoteId first; without it the URL still builds, carrying the default Guid.
        /// </summary>
        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetNoteDetailsEndpoint);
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
