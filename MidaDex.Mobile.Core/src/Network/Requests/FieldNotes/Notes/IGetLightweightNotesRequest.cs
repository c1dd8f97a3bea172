/*
 * Gateway request to list a field's notes in lightweight form, given the field's Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.Notes
{
	public interface IGetLightweightNotesRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
	}
}
