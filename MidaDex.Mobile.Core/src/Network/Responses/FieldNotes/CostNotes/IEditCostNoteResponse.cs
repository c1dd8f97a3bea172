using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
	/// <summary>
	/// Typed answer of EditCostNoteHttpResponse; Result holds the CostNote.
	/// </summary>
	public interface IEditCostNoteResponse : IResponse<CostNote>
	{
	}
}
