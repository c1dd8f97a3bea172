/*
 * Gateway request to delete one field, given by its Guid.
 */
using System;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
	public interface IDeleteFieldRequest : IRequest
	{
		void SetFieldId(Guid fieldId);
	}
}
