/*
 * Typed response for adding a cost note; its payload is one CostNote and it declares no members.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
    public class AddCostNoteHttpResponse : BaseHttpResponse<CostNote>, IAddCostNoteResponse
    {
    }
}
