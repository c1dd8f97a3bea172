/*
 * Gateway request to add a cost note; it takes the owning field's Guid and the CostNote as
 * separate values.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
	public interface IAddCostNoteRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
		void SetPayload(CostNote note); 
	}
}
