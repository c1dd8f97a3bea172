using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
	/// <summary>
	/// Typed answer of GetCostNoteHttpResponse; Result holds the CostNote.
	/// </summary>
	public interface IGetCostNoteResponse : IResponse<CostNote>
	{
	}
}
