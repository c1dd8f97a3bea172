using MidaDex.Mobile.Core.Model.Dto;

namespace MidaDex.Mobile.Core.Network.Requests.Fields
{
	/// <summary>
	/// Edits a field; the field in the payload carries its own id.
	/// </summary>
	public interface IEditFieldRequest : IRequest<Field>
	{
	}
}
