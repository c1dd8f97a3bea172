/*
 * Gateway response for IGetLightweightNotesResponse whose result is a list of Note objects.
 */
using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes
{
    public class GetLightweightNotesHttpResponse : BaseHttpResponse<IList<Note>>, IGetLightweightNotesResponse
    {
    }
}
