/*
 * Gateway request to add a crop rotation note; it takes the owning field's Guid and the
 * CropRotationNote as separate values.
 */
using System;
using MidaDex.Mobile.Core.Model.Notes;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
	public interface IAddCropRotationNoteRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
		void SetPayload(CropRotationNote note); 
	}
}
