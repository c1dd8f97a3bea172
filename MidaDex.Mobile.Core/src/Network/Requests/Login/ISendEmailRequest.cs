/*
 * Gateway request that sends to an email address held in a settable Email property.
 */
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Login
{
	public interface ISendEmailRequest : Gateway.IRequest
	{
		string Email { get; set; }
	}
}
