using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
	/// <summary>
	/// Adds a field for this device; the field is the payload.
	/// </summary>
	public interface IAddFieldRequest : IRequest<Field>
	{
	}
}
