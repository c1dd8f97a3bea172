using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CostNotes
{
	/// <summary>
	/// Typed answer of GetCostNotesHttpResponse; Result holds the list of CostNote.
	/// </summary>
	public interface IGetCostNotesResponse : IResponse<IList<CostNote>>
	{
	}
}
