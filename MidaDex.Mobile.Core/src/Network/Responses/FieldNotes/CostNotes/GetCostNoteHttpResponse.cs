/*
 * Typed response for fetching one cost note; the single CostNote payload is handled by the generic
 * base.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
    public class GetCostNoteHttpResponse : BaseHttpResponse<CostNote>, IGetCostNoteResponse
    {
    }
}
