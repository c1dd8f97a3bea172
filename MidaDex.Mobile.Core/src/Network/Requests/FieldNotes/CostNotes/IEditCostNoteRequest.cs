/*
 * Gateway request to edit a cost note; it takes the full CostNote and no field id.
 */
using MidaDex.Mobile.Core.Model.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
	public interface IEditCostNoteRequest : Gateway.IRequest
	{
		void SetPayload(CostNote note);
	}
}
