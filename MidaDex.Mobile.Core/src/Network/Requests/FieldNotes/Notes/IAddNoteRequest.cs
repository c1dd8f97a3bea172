/*
 * Gateway request to add a plain Note; it takes the owning field's Guid and the note as separate
 * values.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
	public interface IAddNoteRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
		void SetPayload(Note note); 
	}
}
