using System.Collections.Generic;
using MidaDex.Mobile.Core.Model.Notes;
using SydeLio.Gateway;

namespace MidaDex.Mobile.Core.Network.Responses.FieldNotes.CropRotationNotes
{
	/// <summary>
	/// Typed answer of GetCropRotationNotesHttpResponse; Result holds the list of CropRotationNote.
	/// </summary>
	public interface IGetCropRotationNotesResponse : IResponse<IList<CropRotationNote>>
	{
	}
}
