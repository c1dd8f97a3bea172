/*
 * Builds a DELETE for one crop rotation note: the constructor fixes the method, SetNoteId stores
 * the id, and GetUrlInternal joins the configured base address and endpoint and appends that id as
 * a query parameter, so SetNoteId must come first.
 */
using System;
using System.Net.Http;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    /// <summary>
    /// Deletes one crop rotation note, named by "noteId"; this request has no body.
    /// </summary>
    public class DeleteCropRotationNoteHttpRequest : BaseHttpRequest, IDeleteCropRotationNoteRequest
    {
        private readonly IConfigService _ConfigService;
        
        private Guid _NoteId;
        
        public DeleteCropRotationNoteHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
            HttpRequest.Method = HttpMethod.Delete;
        }
        
        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            // Both configuration values are read on every address build, not cached.
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.DeleteCropRotationNoteEndpoint);
            // A note id left unset goes out as Guid.Empty.
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.NoteId, _NoteId.ToString());
        }

        /// <summary>
        /// The last id set before the address is built is the one sent.
        /// </summary>
        public void SetNoteId(Guid noteId)
        {
            _NoteId = noteId;
        }
    }
}
