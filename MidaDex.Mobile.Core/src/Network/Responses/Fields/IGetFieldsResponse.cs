using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
	/// <summary>
	/// Typed answer of GetFieldsHttpResponse; Result holds the list of Field.
	/// </summary>
	public interface IGetFieldsResponse : IResponse<IList<Field>>
	{
	}
}
