using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.AddToken
{
	/// <summary>
	/// Sends the push token of this installation; a null token unregisters it.
	/// </summary>
	public interface IAddTokenRequest : IRequest<TokenDto>
	{
	}
}
