using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
	/// <summary>
	/// Typed answer of AddFieldHttpResponse; Result holds the Field.
	/// </summary>
	public interface IAddFieldResponse : IResponse<Field>
	{
	}
}
