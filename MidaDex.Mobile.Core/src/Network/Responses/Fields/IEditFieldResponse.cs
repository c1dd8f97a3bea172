using MidaDex.Mobile.Core.Model.Dto;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.Fields
{
	/// <summary>
	/// Typed answer of EditFieldResponse; Result holds the Field.
	/// </summary>
	public interface IEditFieldResponse : IResponse<Field>
	{
	}
}
