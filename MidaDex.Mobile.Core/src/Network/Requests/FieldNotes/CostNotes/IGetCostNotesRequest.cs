/*
 * Gateway request to list the cost notes of one field, given by its Guid.
 */
using System;
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldNotes.CostNotes
{
	public interface IGetCostNotesRequest : Gateway.IRequest
	{
		void SetFieldId(Guid fieldId);
	}
}
