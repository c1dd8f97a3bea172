/*
 * Builds the address for fetching a single crop rotation note. The base URL and endpoint come from
 * configuration each time the URL is built, and the note id stored by SetNoteId is added as the
 * NoteId URL parameter.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    /// <summary>
    /// Fetches one crop rotation note, named by "noteId".
    /// </summary>
    public class GetCropRotationNoteHttpRequest : BaseHttpRequest, IGetCropRotationNoteRequest
    {
        private readonly IConfigService _ConfigService;

        /// <summary>
        /// Holds the default Guid until SetNoteId runs, and its text form goes straight into the
        /// URL.
        /// </summary>
        private Guid _NoteId;

        public GetCropRotationNoteHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetCropRotationNoteEndpoint);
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
