/*
 * Gateway request to delete a cost note, given only the note's Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
	public interface IDeleteCostNoteRequest : Gateway.IRequest
	{
		void SetNoteId(Guid noteId);
	}
}
