/*
 * Gateway request that accepts a typed payload; T is contravariant, so a request typed for a base
 * DTO also accepts derived ones.
 */
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network
{
	public interface IRequest<in T> : SydeLio.Gateway.IRequest
	{
		void SetPayload(T dto);
	}
}
