/*
 * Gateway response for IAddCropRotationNoteResponse whose result is one CropRotationNote; it adds
 * no members.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
    public class AddCropRotationNoteHttpResponse : BaseHttpResponse<CropRotationNote>, IAddCropRotationNoteResponse
    {
    }
}
