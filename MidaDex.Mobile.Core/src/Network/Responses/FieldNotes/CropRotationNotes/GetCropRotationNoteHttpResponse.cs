/*
 * Typed response whose payload is one crop rotation note, with no members beyond the generic base.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
    public class GetCropRotationNoteHttpResponse : BaseHttpResponse<CropRotationNote>, IGetCropRotationNoteResponse
    {
    }
}
