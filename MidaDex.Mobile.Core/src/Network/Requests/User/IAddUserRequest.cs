using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.User
{
	/// <summary>
	/// Registers this installation; the user data is the payload.
	/// </summary>
	public interface IAddUserRequest : IRequest<UserData>
	{
	}
}
