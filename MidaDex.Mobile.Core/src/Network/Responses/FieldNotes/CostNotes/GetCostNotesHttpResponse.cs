/*
 * Typed response whose payload is a list of cost notes, with all handling in the generic base.
 */
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
    public class GetCostNotesHttpResponse : BaseHttpResponse<System.Collections.Generic.IList<CostNote>>,
        IGetCostNotesResponse
    {
    }
}
