/*
 * Gateway request to list the records of one field, given by its Guid.
 */
using System;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.FieldsRecords
{
	public interface IGetFieldRecordsRequest : IRequest
	{
		void SetFieldId(Guid id);
	}
}
