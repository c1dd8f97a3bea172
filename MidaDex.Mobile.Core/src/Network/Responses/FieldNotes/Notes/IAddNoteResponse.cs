using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes
{
	/// <summary>
	/// Typed answer of AddNoteHttpResponse; Result holds the Note.
	/// </summary>
	public interface IAddNoteResponse : IResponse<Note>
	{
	}
}
