/*
 * Gateway request to delete a plain note, given only the note's Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
	public interface IDeleteNoteRequest : Gateway.IRequest
	{
		void SetNoteId(Guid noteId);
	}
}
