/*
 * Gateway response for IGetNoteDetailsResponse carrying a single Note result.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes
{
    public class GetNoteDetailsHttpResponse : BaseHttpResponse<Note>, IGetNoteDetailsResponse
    {
    }
}
