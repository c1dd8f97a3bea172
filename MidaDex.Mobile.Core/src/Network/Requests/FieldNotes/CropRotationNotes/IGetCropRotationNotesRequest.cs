/*
 * Gateway request to list the crop rotation notes of one field, given by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CropRotationNotes
{
	public interface IGetCropRotationNotesRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
	}
}
