/*
 * Gateway request to edit a plain Note, which is passed whole through SetNote.
 */
using MidaDex.Mobile.Core.Model.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
	public interface IEditNoteRequest : Gateway.IRequest
	{
		void SetNote(Note note);
	}
}
