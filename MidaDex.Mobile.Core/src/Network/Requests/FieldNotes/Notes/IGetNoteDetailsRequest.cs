/*
 * Gateway request to fetch the full details of one note by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
	public interface IGetNoteDetailsRequest : Gateway.IRequest
	{
		void SetNoteId(Guid noteId);
	}
}
