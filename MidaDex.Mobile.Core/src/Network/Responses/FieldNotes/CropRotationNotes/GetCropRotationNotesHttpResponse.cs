/*
 * Typed response whose payload is a list of crop rotation notes; it declares nothing of its own.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
    public class GetCropRotationNotesHttpResponse : BaseHttpResponse<System.Collections.Generic.IList<CropRotationNote>>,
        IGetCropRotationNotesResponse
    {
    }
}
