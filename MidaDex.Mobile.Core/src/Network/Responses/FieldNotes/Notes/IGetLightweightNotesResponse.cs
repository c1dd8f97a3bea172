using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.Notes
{
	/// <summary>
	/// Typed answer of GetLightweightNotesHttpResponse; Result holds the list of Note.
	/// </summary>
	public interface IGetLightweightNotesResponse : IResponse<IList<Note>>
	{
	}
}
