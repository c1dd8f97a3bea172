/*
 * Gateway request to edit a crop rotation note; unlike the other note requests, its setter is
 * named SetCropRotationNote rather than SetPayload, and it takes no field id.
 */
using MidaDex.Mobile.Core.Model.Notes;
using MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
	public interface IEditCropRotationNoteRequest : Gateway.IRequest
	{
		void SetCropRotationNote(CropRotationNote cropRotationNote);
	}
}
