/*
 * Gateway response for IAddNoteResponse carrying a single Note result.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes
{
    public class AddNoteHttpResponse : BaseHttpResponse<Note>, IAddNoteResponse
    {
    }
}
