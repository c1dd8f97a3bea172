/*
 * Gateway request to delete one crop rotation note, given by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
	public interface IDeleteCropRotationNoteRequest : Gateway.IRequest
	{
		void SetNoteId(Guid noteId);
	}
}
