/*
 * Gateway request that checks a typed verification pin against an email address.
 */
using Gateway = SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Requests.Login
{
	public interface IVerifyEmailRequest : Gateway.IRequest
	{
		string Email { get; set; }
		string VerificationPin { get; set; }
	}
}
