/*
 * Builds the address for fetching all crop rotation notes of a field, in the same way as the
 * single-note request but with the FieldId parameter. Configuration is read on every build rather
 * than kept in the request.
 */
using System;
using MidaDex.Mobile.Core.Utils.ConfigurationService;
using SydeLio.Extensions;
using MidaDex.Mobile.Core.Utils.Extensions;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
    /// <summary>
    /// Fetches every crop rotation note of the field named by "fieldId".
    /// </summary>
    public class GetCropRotationNotesHttpRequest : BaseHttpRequest, IGetCropRotationNotesRequest
    {
        private readonly IConfigService _ConfigService;

        private Guid _FieldId;

        public GetCropRotationNotesHttpRequest(IConfigService configService)
        {
            _ConfigService = configService;
        }

        protected override string GetUrlInternal()
        {
            var url = _ConfigService.GetValue(NetworkServicesConsts.BaseUrl);
            var endpoint = _ConfigService.GetValue(NetworkServicesConsts.GetCropRotationNotesEndpoint);
            return url
                .CombineUri(endpoint)
                .AddUrlParameter(UrlParameterConsts.FieldId, _FieldId.ToString());
        }

        /// <summary>
        /// Must be called before the URL is built, and a later call changes the URL of any later
        /// build.
        /// </summary>
        public void SetFieldId(Guid fieldId)
        {
            _FieldId = fieldId;
        }
    }
}
